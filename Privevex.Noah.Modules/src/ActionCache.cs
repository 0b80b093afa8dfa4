using System.ComponentModel;

namespace Privevex.Noah.Modules
{
    public sealed partial class Action
    {
        /// <summary>
        /// A new action that is not stored yet has no cache: every value is its own.
        /// </summary>
        private bool IsPropertyCached(string propertyName)
        {
            return _propertyCached == null || _propertyCached.ContainsKey(propertyName);
        }

        /// <summary>
        /// A changed value is kept, so the getter returns it instead of reading the host.
        /// </summary>
        private void OnChange(string propertyName)
        {
            if (_propertyCached != null)
                _propertyCached[propertyName] = true;
        }

        private void OnObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnChange("DataType");
        }
    }
}
