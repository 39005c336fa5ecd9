using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfRpt.Core.Contracts;
using PdfRpt.FluentInterface;

namespace OBROVIK.Worker.Export.Helpers.ExportWorkers
{
    /// <summary>
    /// Writes the model as a PDF table through PdfRpt: one column per header entry, the model's
    /// name as the document title.
    /// </summary>
    public class PdfExportWorker : IExportWorker
    {
        public Stream GetContent(ExportModel model)
        {
            var content = CreateReport(new DocumentMetadata { Application = model.ApplicationName, Title = model.Name })
                .MainTableDataSource(dataSource => dataSource.CustomDataSource(() => new RowsDataSource(model.Data)))
                .MainTableColumns(columns =>
                {
                    for (var index = 0; index < model.Header.Count; index++)
                    {
                        var columnIndex = index;
                        columns.AddColumn(column =>
                        {
                            column.PropertyName(ColumnName(columnIndex));
                            column.IsVisible(true);
                            column.Order(columnIndex);
                            column.Width(1f);
                            column.HeaderCell(model.Header[columnIndex]);
                        });
                    }
                })
                .MainTableEvents(events => events.DataSourceIsEmpty(string.Empty))
                .GenerateAsByteArray();

            return new MemoryStream(content);
        }

        /// <summary>
        /// A landscape A4 table in the classic template, written in the first of the system's
        /// fonts that exists, a Unicode TrueType font on Windows and on Debian.
        /// </summary>
        internal static PdfReport CreateReport(DocumentMetadata metadata)
        {
            var font = FontPaths().FirstOrDefault(File.Exists) ?? FontPaths().First();
            return new PdfReport()
                .DocumentPreferences(doc =>
                {
                    doc.RunDirection(PdfRunDirection.LeftToRight);
                    doc.Orientation(PageOrientation.Landscape);
                    doc.PageSize(PdfPageSize.A4);
                    doc.DocumentMetadata(metadata);
                })
                .DefaultFonts(fonts => fonts.Path(font, font))
                .MainTableTemplate(template => template.BasicTemplate(BasicTemplate.ClassicTemplate))
                .MainTablePreferences(table => table.ColumnsWidthsType(TableColumnWidthType.Relative));
        }

        private static IEnumerable<string> FontPaths()
        {
            yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "arial.ttf");
            yield return "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
        }

        private static string ColumnName(int index) => "Column" + index;

        /// <summary>
        /// Hands the rows to PdfRpt cell by cell, each cell under its column's name.
        /// </summary>
        private class RowsDataSource : IDataSource
        {
            private readonly IEnumerable<List<string>> rows;

            public RowsDataSource(IEnumerable<List<string>> rows)
            {
                this.rows = rows;
            }

            public IEnumerable<IList<CellData>> Rows()
            {
                return rows.Select(row => (IList<CellData>)row.Select((value, index) => new CellData
                {
                    PropertyName = ColumnName(index),
                    PropertyValue = value,
                    PropertyIndex = index
                }).ToList());
            }
        }
    }
}
