using System.Reflection;

namespace Garretor.CIM.UI.UserControls.Others.Addresses
{
    /// <summary>
    /// What a tree node of the address editor stands for.
    /// </summary>
    public class SetAddressModel
    {
        public PropertyInfo PropertyInfo { get; set; }

        public string PropertyName { get; set; }

        public Type PropertyType { get; set; }

        /// <summary>
        /// The node groups the elements of an array property.
        /// </summary>
        public bool IsArray { get; set; }

        /// <summary>
        /// The node is an element of an array property.
        /// </summary>
        public bool IsChild { get; set; }

        /// <summary>
        /// The Set*AddressPacket that the property grid edits.
        /// </summary>
        public object PropertyObject { get; set; }
    }
}
