/*
 * Immutable triple of condition template name, table name and field name, fixed at construction.
 * ReportQuerySettings holds these as entries in its condition list.
 */
namespace OBROVIK.Utility.DomainModel.Reports.Templates
{
    public class ReportQueryConditionSettings
    {
        public ReportQueryConditionSettings(string templateName, string tableName, string fieldName)
        {
            this.ConditionTemplateName = templateName;
            this.TableName = tableName;
            this.FieldName = fieldName;
        }

        public string ConditionTemplateName { get; private set; }
        public string TableName { get; private set; }
        public string FieldName { get; private set; }
    }
}
