/*
 * Turns an enum's order mapping, fetched through a localizer for the user's language, into a SQL
 * CASE expression on one column. Each enum member, matched as the text of its integer value,
 * yields its mapped order, and any other value yields the default member's order.
 */
using System;
using System.Text;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.Common
{
    public class GenericCustomSorter
    {
        private readonly string _userLanguage;

        public GenericCustomSorter(string userLanguage)
        {
            _userLanguage = userLanguage;
        }

        public string GetLocalizedSortQueryPart<T>(string sortColumn, T defaultSortValue)
            where T : struct, IConvertible
        {
            var sb = new StringBuilder();
            var enumerationHelper = new EnumerationFilterHelper<T>(IoC.Instance().Get<ILocalizer>().Get(_userLanguage));
            var orders = enumerationHelper.GetOrders();

            // Doubling embedded double quotes keeps the column name inside one quoted identifier;
            // a null name becomes an empty identifier.
            var quotedColumn = sortColumn?.Replace("\"", "\"\"");
            sb.Append($" CASE \"{quotedColumn}\"");

            foreach (var item in orders)
            {
                sb.Append($" WHEN '{Convert.ToInt32(item.Key)}' THEN {item.Value}");
            }

            sb.Append($" ELSE {orders[defaultSortValue]} END ");

            return sb.ToString();
        }
    }
}
