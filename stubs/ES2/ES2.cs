// Stand-in for Easy Save 2: saves a component's saved fields to "<key>.es2" under Application.persistentDataPath and loads them back into it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

/// <summary>
/// Saved fields follow Unity's rule: public fields and [SerializeField] private fields, not static,
/// not [NonSerialized]. Members that hold engine objects (sprites, textures, clips, game objects,
/// components) are left out anywhere in the tree; the engine's own value types keep all their fields.
/// </summary>
public static class ES2 {
	static readonly JsonSerializerOptions options = new JsonSerializerOptions {
		IncludeFields = true,
		Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
		ReferenceHandler = ReferenceHandler.IgnoreCycles,
		NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
		TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UseSavedFields } }
	};

	public static void Save(Component component, string key) {
		JsonObject fields = new JsonObject();
		foreach (FieldInfo field in SavedFields(component.GetType()))
			fields[field.Name] = JsonSerializer.SerializeToNode(field.GetValue(component), field.FieldType, options);
		File.WriteAllText(PathOf(key), fields.ToJsonString(options));
	}

	/// <summary>
	/// Replaces the values of the fields found in the file; every other field keeps its value.
	/// </summary>
	public static void Load<T>(string key, T component) where T : Component {
		JsonObject fields = JsonNode.Parse(File.ReadAllText(PathOf(key))).AsObject();
		foreach (FieldInfo field in SavedFields(component.GetType()))
			if (fields.TryGetPropertyValue(field.Name, out JsonNode value))
				field.SetValue(component, value.Deserialize(field.FieldType, options));
	}

	public static bool Exists(string key) {
		return File.Exists(PathOf(key));
	}

	public static void Delete(string key) {
		File.Delete(PathOf(key));
	}

	static string PathOf(string key) {
		return Path.Combine(Application.persistentDataPath, key + ".es2");
	}

	static IEnumerable<FieldInfo> SavedFields(Type type) {
		Assembly engine = typeof(UnityEngine.Object).Assembly;
		bool engineType = type.Assembly == engine;
		for (; type != null && type != typeof(object) && (engineType || type.Assembly != engine); type = type.BaseType)
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((engineType || field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsNotSerialized && IsData(field.FieldType))
					yield return field;
	}

	static bool IsData(Type type) {
		if (typeof(UnityEngine.Object).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type))
			return false;
		if (type.HasElementType)
			return IsData(type.GetElementType());
		return !type.IsGenericType || type.GetGenericArguments().All(IsData);
	}

	/// <summary>
	/// Classes and structs outside the framework are written as their saved fields only.
	/// </summary>
	static void UseSavedFields(JsonTypeInfo info) {
		if (info.Kind != JsonTypeInfoKind.Object || info.Type.Assembly == typeof(object).Assembly)
			return;
		info.Properties.Clear();
		foreach (FieldInfo field in SavedFields(info.Type)) {
			JsonPropertyInfo property = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
			property.Get = field.GetValue;
			property.Set = field.SetValue;
			info.Properties.Add(property);
		}
	}
}
