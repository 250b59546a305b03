// Stand-in for SharpSerializer (Polenter): writes an object to an XML file with its type's name on the first line and reads it back.
using System;
using System.IO;
using System.Xml.Serialization;

namespace Polenter.Serialization {
	public class SharpSerializer {
		public void Serialize(object data, string file) {
			using (StreamWriter writer = new StreamWriter(file)) {
				writer.WriteLine(data.GetType().AssemblyQualifiedName);
				new XmlSerializer(data.GetType()).Serialize(writer, data);
			}
		}

		public object Deserialize(string file) {
			using (StreamReader reader = new StreamReader(file)) {
				Type type = Type.GetType(reader.ReadLine());
				return new XmlSerializer(type).Deserialize(reader);
			}
		}
	}
}

namespace Polenter.Serialization.Advanced.Binary {
}
