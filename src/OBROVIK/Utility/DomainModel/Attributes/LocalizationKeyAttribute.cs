/*
 * Tags a property or field with a string key; the key is fixed at construction and exposed
 * read-only through Key.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class LocalizationKeyAttribute : Attribute
    {
        private readonly string key;

        public string Key => this.key;

        public LocalizationKeyAttribute(string key)
        {
            this.key = key;
        }
    }
}
