using System;

namespace IxvoLio.Abp.Extenssions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The enum member's underlying number.
        /// </summary>
        public static int ToInt(this Enum value)
        {
            return Convert.ToInt32(value);
        }
    }
}
