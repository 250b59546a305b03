namespace Jallator.UIWidgets
{
	/// <summary>
	/// Handler for item validation.
	/// </summary>
	public interface IValidation<T>
	{
        /// <summary>
        /// Check if item is valid
        /// </summary>
        /// <param name="item">Item to be checked.</param>
        bool Validate(T item);		
	}
}
