namespace Alnotor.DataCollection
{
	/// <summary>
	/// An object whose fields can be read and written by name, built-in or declared.
	/// </summary>
	public interface IExpandable
	{
		object GetField(string fieldName);

		void SetField(string fieldName, object value);
	}
}
