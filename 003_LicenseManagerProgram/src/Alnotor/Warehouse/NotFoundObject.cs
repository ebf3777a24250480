/*
 * Marks a value that could not be found; ToString puts the stored name, empty by default, into a
 * localized format string.
 */
using System.Text;

namespace Alnotor.Warehouse
{
    public class NotFoundObject
    {
        string name = "";

        public NotFoundObject() { }
        public NotFoundObject(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return string.Format(LocalizationResources.GetString("MobileSMARTS\\NotFoundObject.cs:23"), name);
        }
    }
}
