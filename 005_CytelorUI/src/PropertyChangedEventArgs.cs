namespace Cytelor.UI
{
    using System;

    /// <summary>
    /// Continains the property that changed when the state of the item changed.
    /// </summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the property name as given; null is not rejected.
        /// </summary>
        private string property;

        public PropertyChangedEventArgs(string property)
        {
            this.property = property;
        }

        /// <summary>
        /// Gets or sets the name of the changed property.
        /// </summary>
        public string Property
        {
            get { return property; }
            set { property = value; }
        }
    }
}
