using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace EasyLinkBusiness.DataTransformServices.Generic
{
    /// <summary>
    /// This class essentially mimics an Excel spreadsheet with its formatting and layout
    /// </summary>
    public class ValidationFailureDTS
    {
        #region Properties

        public string Filename { get; set; }

        public List<ValidationErrorItem> ValidationErrors { get; set; }
        public ValidationErrorItem Header { get; set; }
        public ValidationFailureColumnWidth ColumnWidth { get; set; }
        public string Description { get; set; }
        public string TabName { get; set; }

        public ValidationFailureInstructions Instructions { get; set; }
        #endregion

        #region Internal use only Fields

        public string CurrentCategory { get; set; } // Track last stored error category

        #endregion

        #region Inner classes

        public class ValidationErrorItem
        {
            public string Category { get; set; }
            public string Text { get; set; }

            public ValidationErrorItem()
            { }

            public ValidationErrorItem(string category, string text)
            {
                this.Category = category;
                this.Text = text;
            }
        }

        public class ValidationFailureColumnWidth
        {
            public int CategoryWidth { get; set; }
            public int TextWidth { get; set; }
        }

        public class ValidationFailureInstructions
        {
            public List<ValidationErrorItem> InstructionData { get; set; }
            public bool ShowInstructions { get; set; }
            public ValidationFailureColumnWidth InstructionWidths { get; set; }
            public ValidationErrorItem InstructionHeader { get; set; }
            public string TabName { get; set; }

            public ValidationFailureInstructions() => ShowInstructions = true;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// This is the main constructor. It sets the presentation defaults and initialises the instructions
        /// </summary>
        public ValidationFailureDTS(string fileName, string tabName)
        {
            ValidationErrors = new List<ValidationErrorItem>();
            Filename = "Errors_" + fileName;
            TabName = tabName;

            // sets defaults
            ColumnWidth = new ValidationFailureColumnWidth { CategoryWidth = 10, TextWidth = 200 };
            Header = new ValidationErrorItem { Category = string.Empty, Text = string.Empty };
            Description = string.Empty;
            CurrentCategory = string.Empty;

            // by default don't show instructions
            InstructionsDefaultIfEmpty();
        }

        /// <summary>
        /// This overload sets the header and description sections as well
        /// </summary>
        public ValidationFailureDTS(string fileName, string tabName, int width, string header, string description)
        {
            ValidationErrors = new List<ValidationErrorItem>();
            Filename = "Errors_" + fileName;
            TabName = tabName;

            // sets defaults
            ColumnWidth = new ValidationFailureColumnWidth { TextWidth = width, CategoryWidth = 10 };
            Header = new ValidationErrorItem { Text = header, Category = string.Empty };
            Description = description;
            CurrentCategory = string.Empty;

            // by default don't show instructions
            InstructionsDefaultIfEmpty();
        }

        #endregion

        #region Methods of notes

        public void PushError(string errorDesc)
        {
            ValidationErrors.Add(new ValidationErrorItem(CurrentCategory, errorDesc));
        }

        public void PushError(string errorDesc, string currentCategory)
        {
            CurrentCategory = currentCategory;
            this.PushError(errorDesc);
        }

        public void AddInstruction(string category, string text)
        {
            InstructionsDefaultIfEmpty();
            Instructions.InstructionData.Add(new ValidationErrorItem(category, text));
        }

        /// <summary>
        /// Determines whether there is anything to write out
        /// </summary>
        public bool WillGenerateFile()
        {
            if (ValidationErrors == null) return false;

            return ValidationErrors.Any();
        }

        #endregion

        #region Methods of transforms

        public byte[] GetExcel()
        {
            InstructionsDefaultIfEmpty();
            ValidateProperties();

            using (var excelPackage = new ExcelPackage())
            {
                excelPackage.Workbook.Properties.Author = "Example Company";
                excelPackage.Workbook.Properties.Title = "Validation Errors";

                var worksheet = excelPackage.Workbook.Worksheets.Add(TabName);
                worksheet.Cells.Style.Font.Size = 10;
                worksheet.Cells.Style.Font.Name = "Calibri";
                worksheet.Cells.Style.WrapText = true;
                worksheet.Cells.Style.VerticalAlignment = ExcelVerticalAlignment.Top;

                var index = 1;

                // Column widths and justification
                worksheet.Column(1).Width = ColumnWidth.CategoryWidth;
                worksheet.Column(1).Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                worksheet.Column(2).Width = ColumnWidth.TextWidth;

                // Write header
                if (DisplayHeader())
                {
                    var headerRange = worksheet.Cells[index, 1, index, 2];
                    headerRange.Style.Font.Size = 14;
                    headerRange.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerRange.Style.Font.Bold = true;
                    headerRange.LoadFromText(Header.Category + "," + Header.Text);
                    index++;
                }

                // Write description
                if (!string.IsNullOrWhiteSpace(Description))
                {
                    var descriptionRange = worksheet.Cells[index, 2];
                    descriptionRange.Style.Font.Bold = true;
                    descriptionRange.Style.Font.Size = 12;
                    descriptionRange.Value = Description;
                    index++;
                }

                // Write data
                worksheet.Cells["A" + index.ToString()].LoadFromCollection(ValidationErrors);

                // Write instructions worksheet
                if (Instructions.ShowInstructions)
                {
                    var instructionsSheet = excelPackage.Workbook.Worksheets.Add(Instructions.TabName);
                    instructionsSheet.Cells.Style.Font.Size = 10;
                    instructionsSheet.Cells.Style.Font.Name = "Calibri";
                    instructionsSheet.Cells.Style.WrapText = true;
                    instructionsSheet.Cells.Style.VerticalAlignment = ExcelVerticalAlignment.Top;

                    index = 1;

                    // Column widths and justification
                    instructionsSheet.Column(1).Width = Instructions.InstructionWidths.CategoryWidth;
                    instructionsSheet.Column(1).Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    instructionsSheet.Column(2).Width = Instructions.InstructionWidths.TextWidth;

                    // Write header
                    if (DisplayInstructionHeader())
                    {
                        var headerRange = instructionsSheet.Cells[index, 1, index, 2];
                        headerRange.Style.Font.Size = 14;
                        headerRange.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        headerRange.Style.Font.Bold = true;
                        headerRange.LoadFromText(Instructions.InstructionHeader.Category + "," + Instructions.InstructionHeader.Text);
                        index++;
                    }

                    // Write data
                    if (Instructions.InstructionData.Any())
                        instructionsSheet.Cells["A" + index.ToString()].LoadFromCollection(Instructions.InstructionData);

                    // Return to front sheet
                    worksheet.Select("A1");
                }

                return excelPackage.GetAsByteArray();
            }
        }

        #endregion

        #region Internal use only methods

        private bool ValidateProperties()
        {
            if (ValidationErrors == null) throw new NullReferenceException("Internal Error list is not initialised");
            if (string.IsNullOrWhiteSpace(TabName)) throw new NullReferenceException("Tab Name is not initialised");
            if (!ValidationErrors.Any()) throw new NullReferenceException("No data to transform");
            if (TabName.Length > 31) throw new InvalidConstraintException("Tab name is too long for Excel");
            if (ColumnWidth == null) throw new NullReferenceException("Column widths not defined");
            if (Instructions.ShowInstructions)
            {
                if (Instructions.InstructionData == null) throw new NullReferenceException("Instructions list is not initialised but set to show");
                if (string.IsNullOrWhiteSpace(Instructions.TabName)) throw new NullReferenceException("Instructions Tab Name is not initialised");
                if (Instructions.TabName.Length > 31) throw new InvalidConstraintException("Instructions Tab name is too long for Excel");
                if (Instructions.InstructionWidths == null) throw new NullReferenceException("Instructions Column widths not defined");
            }

            return true;
        }

        /// <summary>
        /// Initialises the instructions property if not already done
        /// </summary>
        /// <returns>Whether default initialisation occurred</returns>
        private bool InstructionsDefaultIfEmpty()
        {
            if (Instructions == null)
            {
                Instructions = new ValidationFailureInstructions {
                    TabName = "Help",
                    ShowInstructions = false,
                    InstructionWidths = new ValidationFailureColumnWidth { TextWidth = 0, CategoryWidth = 0 },
                    InstructionData = new List<ValidationErrorItem>(),
                    InstructionHeader = new ValidationErrorItem { Text = string.Empty, Category = string.Empty }
                };
                return true;
            }

            return false;
        }

        private bool DisplayHeader()
        {
            if (Header == null) return false;
            if (string.IsNullOrWhiteSpace(Header.Text) && string.IsNullOrWhiteSpace(Header.Category)) return false;

            return true;
        }

        private bool DisplayInstructionHeader()
        {
            if (Instructions.InstructionHeader == null) return false;
            if (string.IsNullOrWhiteSpace(Instructions.InstructionHeader.Text) && string.IsNullOrWhiteSpace(Instructions.InstructionHeader.Category)) return false;
            
            return true;
        }

        #endregion
    }
}
