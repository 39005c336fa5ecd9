/*
 * Marker exception with no members beyond Exception, recognized only by its type.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Reports.Templates.Exceptions
{
    public class ReportTemplateNotFoundException : Exception
    {

    }
}
