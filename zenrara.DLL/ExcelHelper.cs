/*
 * Reads the first worksheet of an .xls or .xlsx file into a DataTable, and writes a DataTable out
 * as an .xls file. ExcelToTable opens the file, picks the workbook type by extension and hands the
 * first sheet to GetSheetDataTable. GetSheetDataTable takes row 0 as the column names and every
 * later row as data. Problems come back as text through out parameters rather than as thrown
 * exceptions. RenderToExcel builds the whole workbook in memory before it touches the output file,
 * and reports the outcome only as a bool.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;



namespace zenrara.DLL
{ 
    /// <summary>
    /// NPOI表格操作帮助类
    /// 支持2007年xlsx文档，导入导出请确保该文件可用
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// 通用读取excel文件方法
        /// </summary>
        /// <param name="filePath">导入文档的完整路径</param>
        /// <param name="strMsg">导入提示信息</param>
        /// <returns></returns>
        public DataTable ExcelToTable(string filePath, out string strMsg)
        {
            // The result takes one of three shapes. A filled table named after the sheet is the
            // normal case. Null means the header row is missing or bad, and strMsg says why. The
            // empty, column-less table made here comes back when the extension is neither .xls nor
            // .xlsx, or when an exception is caught; strMsg is then empty or holds the exception
            // text.
            strMsg = "";
            DataTable dt = new DataTable();
            
            // Lower-casing makes the extension test case-insensitive, so "Data.XLSX" takes the
            // .xlsx branch.
            string fileExt = System.IO.Path.GetExtension(filePath).ToLower();
            string fileSav = System.IO.Path.GetFileName(filePath).ToLower();
            try
            {
                ISheet sheet = null;
                using FileStream fs = new FileStream(filePath, System.IO.FileMode.Open, FileAccess.Read);
                if (fileExt == ".xlsx")
                {
                    // Only sheet 0 is read and any further sheets are ignored; the stream stays
                    // open until the method returns because of the using declaration above.
                    XSSFWorkbook wk = new XSSFWorkbook(fs);
                    string sheetName = wk.GetSheetName(0);
                    
                    sheet = wk.GetSheet(sheetName);
                    if (sheet != null)
                    {
                        dt = GetSheetDataTable(sheet, out strMsg);
                        if (dt != null) dt.TableName = sheetName.Trim();
                    }
                
                }
                else if (fileExt == ".xls")
                {
                    HSSFWorkbook wk = new HSSFWorkbook(fs);
                    string sheetName = wk.GetSheetName(0);
                    sheet = wk.GetSheet(sheetName);
                    if (sheet != null)
                    {
                        dt = GetSheetDataTable(sheet, out strMsg);
                        if (dt != null) dt.TableName = sheetName.Trim();
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions thrown out of GetSheetDataTable also land here, which leaves dt as
                // the empty table created at the start.
                strMsg = ex.Message;
            }
            return dt;

        }

        /// <summary>
        /// 向 DataTable 转换添加带格式的单元格值添加方法
        /// </summary>
        /// <param name="sheet">工作表</param>
        /// <param name="strMsg">导入提示信息</param>
        /// <returns></returns>
        private DataTable GetSheetDataTable(ISheet sheet, out string strMsg)
        {
            strMsg = "";
            DataTable dt = new DataTable();
            string sheetName = sheet.SheetName;
            // Row 0 is the header, so data runs from row 1 to LastRowNum inclusive; NPOI gives
            // LastRowNum as a zero-based index.
            int rowStart = 1; 
            int rowEnd = sheet.LastRowNum; 
            int cellEnd = 0;//记录最大的单元格数 
            IRow rowF = sheet.GetRow(0); 

            //获取最大列数量
            for (int rIndex = rowStart; rIndex <= rowEnd; rIndex++)
            {
                IRow row = sheet.GetRow(rIndex);
                if (row != null && cellEnd < row.LastCellNum)
                {
                    cellEnd = row.LastCellNum;
                }
            }


            //DataTable 添加标题列
            try
            {
                // LastCellNum is one past the last cell index, so a header filled in cells A to C
                // gives three columns. Columns added by name alone are of type string, so every
                // value stored below, dates and numbers included, ends up as its text form.
                for (int cellIndex = 0; cellIndex < rowF.LastCellNum; cellIndex++)
                {
                    ICell cell = rowF.GetCell(cellIndex);
                    dt.Columns.Add(cell.StringCellValue);
                }
            }
            catch (Exception ex)
            {
                // 没有标题行时为无数据，否则报出标题行的错误（空白、数字或重复的标题）
                strMsg = "工作表" + sheetName + (rowF == null ? "中无数据" : "标题行有误：" + ex.Message);
                // Returning null instead of an empty table lets the caller tell a header problem
                // apart from other outcomes.
                return null;
            } 

            //向 DataTable 添加数据
            for (int rowIndex = rowStart; rowIndex <= rowEnd; rowIndex++)
            {
                // A row that is absent from the sheet still adds an all-null DataRow, so table row
                // i always matches sheet row i+1.
                IRow row = sheet.GetRow(rowIndex);
                DataRow dr = dt.NewRow();
                if (row != null)
                {
                    // 超出标题列的单元格没有对应的列，不读入
                    for (int cellIndex = row.FirstCellNum; cellIndex < row.LastCellNum && cellIndex < dt.Columns.Count; cellIndex++)
                    {
                        if (row.GetCell(cellIndex) != null)
                        {
                            ICell cell = row.GetCell(cellIndex);
                            switch (cell.CellType)
                            {
                                case CellType.Blank:
                                    dr[cellIndex] = "";
                                    break;

                                case CellType.Numeric: 
                                    short format = cell.CellStyle.DataFormat;
                                    if (format == 14 || format == 31 || format == 57 || format == 58) 
                                        dr[cellIndex] = cell.DateCellValue; 
                                    else 
                                        dr[cellIndex] = cell.NumericCellValue; 
                                    // This check runs after the one above and overrides it. For
                                    // formats 177, 178 and 188 the value becomes a two-decimal
                                    // string, so 3.14159 is stored as "3.14" and 2 as "2.00".
                                    if (cell.CellStyle.DataFormat == 177 || cell.CellStyle.DataFormat == 178 || cell.CellStyle.DataFormat==188) 
                                        dr[cellIndex] = cell.NumericCellValue.ToString("#0.00"); 
                                    break; 
                                
                                case CellType.String: 
                                    dr[cellIndex] = cell.StringCellValue; 
                                    break;

                                case CellType.Formula: 
                                    try 
                                    { 
                                        // NumericCellValue reads the formula's cached result. When
                                        // that result is text NPOI throws, and the catch falls
                                        // back to the string value; if that also fails, the cell
                                        // is left null.
                                        dr[cellIndex] = cell.NumericCellValue; 
                                        if (cell.CellStyle.DataFormat == 177 || cell.CellStyle.DataFormat == 178 || cell.CellStyle.DataFormat==188) 
                                            dr[cellIndex] = cell.NumericCellValue.ToString("#0.00"); 
                                    } 
                                    catch 
                                    { 
                                        try 
                                        { 
                                            dr[cellIndex] = cell.StringCellValue; 
                                        } 
                                        catch { } 
                                    } 
                                    break;

                                default:
                                    // Other cell types, such as boolean or error cells, are read
                                    // as strings. If NPOI cannot give one as text, the exception
                                    // leaves this method and ExcelToTable catches it.
                                    dr[cellIndex] = cell.StringCellValue;
                                    break;
                            }

                        }
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 通用表格导出excel
        /// </summary>
        /// <param name="table"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool RenderToExcel(DataTable table, string fileName)
        {
            // Returns true only when the file was written; any exception turns into false with no
            // message.
            bool Issuccess = true; 
            MemoryStream ms = new MemoryStream(); 
            try 
            { 
                // The using block disposes the caller's table once the workbook is built, so the
                // table should not be used after this call, whatever the result.
                using (table)
                {
                    // HSSFWorkbook always produces the older .xls format, whatever extension
                    // fileName carries.
                    IWorkbook workbook = new HSSFWorkbook();
                    ISheet sheet = workbook.CreateSheet();
                    // Row 0 holds the column captions, which default to the column names, and data
                    // rows start at 1. Table row i therefore lands on sheet row i+1, the same
                    // layout ExcelToTable reads back.
                    IRow headerRow = sheet.CreateRow(0);
                    
                    // handling header. 
                    foreach (DataColumn column in table.Columns)
                        headerRow.CreateCell(column.Ordinal).SetCellValue(column.Caption);

                    // handling value. 
                    int rowIndex = 1; 

                    foreach (DataRow row in table.Rows) 
                    { 
                        IRow dataRow = sheet.CreateRow(rowIndex); 
        
                        foreach (DataColumn column in table.Columns) 
                        { 
                            // Every value is written as text through ToString, so numbers and
                            // dates lose their type and a DBNull becomes an empty string.
                            dataRow.CreateCell(column.Ordinal).SetCellValue(row[column].ToString()); 
                        } 
                
                        rowIndex++; 
                    } 
                    
                    workbook.Write(ms); 
                    ms.Flush(); 
                    ms.Position = 0; 
                } 
                // The file is created or truncated only after the workbook sits fully in memory,
                // so a failure while building the workbook leaves an existing file untouched.
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write)) 
                { 
                    byte[] data = ms.ToArray(); 
                    fs.Write(data, 0, data.Length); 
                    fs.Flush(); 
                    data = null; 
                } 

            } 
            catch 
            { 
                Issuccess = false; 
                
            } 
            return Issuccess; 
        }
    }


}
