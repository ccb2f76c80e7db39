using Evdavio;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
namespace Jupiter
{
    public class Controller
    {
        /// <summary>
        /// Every member of the class is static, so an instance carries no state and this
        /// constructor has nothing to set up.
        /// </summary>
        public Controller()
        {
        }

        /// <summary>
        /// Returns dt itself, not a copy, when keyWord is empty; otherwise returns the rows whose
        /// &lt;TableName&gt;_subject or &lt;TableName&gt;_body contains keyWord. The column names
        /// come from dt.TableName, so the table must be named after its column prefix. A null
        /// keyWord throws on the Equals call.
        /// </summary>
        public static System.Data.DataTable SearchTable(System.Data.DataTable dt, string keyWord)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            if (keyWord.Equals(string.Empty))
            {
                dataTable = dt;
            }
            else
            {
                // The keyword is escaped for a quoted LIKE pattern in DataColumn expression
                // syntax: single quotes are doubled so they stay inside the literal, and each of
                // [, ], * and % is wrapped in brackets so it matches literally. For example, "50%"
                // becomes "50[%]", "it's" becomes "it''s", and "[a]" becomes "[[]a[]]".
                keyWord = Regex.Replace(keyWord.Replace("'", "''"), "[\\[\\]*%]", "[$0]");
                // The built expression reads "T_subject like '%kw%' or T_body like '%kw%'", a
                // substring match on either column, where T is the table name.
                dataTable = Evdavio.Querry.Select(dt, dt.TableName + "_subject like '%" + keyWord + "%' or " + dt.TableName + "_body like '%" + keyWord + "%'");
            }
            return dataTable;
        }

        /// <summary>
        /// Keeps the rows whose header contains keyWord, where the header is the first match of
        /// .+\n in targetColumn with the newline removed. A value with no newline yields no match
        /// and is skipped. The containment test is IndexOf(string), which is case-sensitive and
        /// uses the current culture. For an empty keyWord, dt itself is returned unfiltered.
        /// </summary>
        public static System.Data.DataTable SearchTableHeader(System.Data.DataTable dt, string targetColumn, string keyWord)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            FormatExchange formatExchange = new FormatExchange();
            // Clone copies only the schema, so the result starts empty with dt's columns and table
            // name, and ImportRow then copies each matching row into it. If the else branch is
            // taken, this clone is replaced by dt itself.
            dataTable = dt.Clone();
            if (!keyWord.Equals(string.Empty))
                foreach (DataRow dataRow in dt.Rows)
                {
                    string input = Convert.ToString(dataRow[targetColumn]);
                    // The .+ part cannot match a newline, so the first match runs from the start
                    // of the first non-empty line through its line feed; a value that starts with
                    // a blank line takes its header from the next line.
                    MatchCollection matchCollection = formatExchange.GetMatchCollection(input, ".+\\n");
                    if (matchCollection != null && matchCollection.Count >= 1)
                    {
                        // Only "\n" is removed, so in text with CRLF line endings a trailing
                        // carriage return stays part of the header and takes part in the IndexOf
                        // test.
                        string header = matchCollection[0].Value.Replace("\n", string.Empty);
                        if (!header.Equals(string.Empty) && header.IndexOf(keyWord) >= 0)
                            dataTable.ImportRow(dataRow);
                    }
                }
            else
                dataTable = dt;
            return dataTable;
        }

        /// <summary>
        /// Builds a table of distinct subject headers from a clone of the header index table's
        /// schema. Each row stores the id of the first record carrying that header, the header
        /// text, and a count from SearchTableHeader. The count is a substring count, so it also
        /// includes records whose header only contains this one. For example, record headers "Cat",
        /// "Cat", "Catalog" give two rows: "Cat" with count 3 and "Catalog" with count 1. The
        /// result is returned and is not added to the DataSet. The header index table must already
        /// exist in the DataSet for the Clone to work.
        /// </summary>
        public static System.Data.DataTable GetHeaderIndexTable(Container jCon)
        {
            string headerIndexDatatableName = jCon.IniParameter.HEADER_INDEX_DATATABLE_NAME;
            string datatableName = jCon.IniParameter.DATATABLE_NAME;
            // Its columns are named with the record table's prefix (DATATABLE_NAME), not with the
            // header index table's own name, which is why every column access below uses
            // datatableName.
            System.Data.DataTable headerIndexTable = jCon.PreDataSet.CurrentDataSet.Tables[headerIndexDatatableName].Clone();
            foreach (DataRow row in jCon.PreDataSet.CurrentDataSet.Tables[datatableName].Rows)
            {
                string subject = Convert.ToString(row[datatableName + "_subject"]);
                // Uses the same first-line rule as SearchTableHeader, so a header listed here
                // always matches at least its own record when counted below.
                MatchCollection matchCollection = new FormatExchange().GetMatchCollection(subject, ".+\\n");
                if (matchCollection != null && matchCollection.Count >= 1)
                {
                    string header = matchCollection[0].Value.Replace("\n", string.Empty);
                    // This is a duplicate check: quotes are doubled for the filter literal, and a
                    // Select with no result means the header has not been added yet. Only the
                    // first record with a given header supplies the stored id.
                    if (headerIndexTable.Select(datatableName + "_header='" + header.Replace("'", "''") + "'").Length <= 0)
                    {
                        DataRow dataRow = headerIndexTable.NewRow();
                        dataRow[datatableName + "_id"] = row[datatableName + "_id"];
                        dataRow[datatableName + "_header"] = header;
                        int count = 0;
                        // This rescans the whole record table for every new header, so the cost
                        // grows with records times distinct headers. Because the header comes from
                        // a .+ match it has at least one character, and the current record always
                        // contains it, so the count is at least 1.
                        System.Data.DataTable headerRecords = Controller.SearchTableHeader(jCon.PreDataSet.CurrentDataSet.Tables[datatableName], datatableName + "_subject", header);
                        if (headerRecords != null)
                            count = headerRecords.Rows.Count;
                        dataRow[datatableName + "_count"] = count;
                        headerIndexTable.Rows.Add(dataRow);
                    }
                }
            }
            return headerIndexTable;
        }

        /// <summary>
        /// Uses the default isTableCopy of true.
        /// </summary>
        public static void GetIndexTable(Container jCon)
        {
            Controller.GetIndexTable(jCon, true);
        }

        /// <summary>
        /// Rebuilds the index table in stages. It takes the record table, applies the header filter
        /// if enabled and non-empty, then the keyword filter if enabled and non-empty. It then
        /// selects either the marked rows or all rows, and shuffles them unless sequential order is
        /// on. The result replaces any table named INDEX_DATATABLE_NAME. Each stage narrows the
        /// previous one, and the filters come only from the Present* properties of jCon.PreDataSet,
        /// not from the parameter table.
        /// </summary>
        public static void GetIndexTable(Container jCon, bool isTableCopy)
        {
            string datatableName = jCon.IniParameter.DATATABLE_NAME;
            string indexDatatableName = jCon.IniParameter.INDEX_DATATABLE_NAME;
            System.Data.DataTable table = jCon.PreDataSet.CurrentDataSet.Tables[datatableName];
            if (jCon.PreDataSet.IsPresentHeaderIndexSelect && !jCon.PreDataSet.PresentSelectedHeaderString.Equals(string.Empty))
                table = Controller.SearchTableHeader(table, datatableName + "_subject", jCon.PreDataSet.PresentSelectedHeaderString);
            if (jCon.PreDataSet.IsPresentKeywordSelect && !jCon.PreDataSet.PresentSelectedKeywordString.Equals(string.Empty))
                table = Controller.SearchTable(table, jCon.PreDataSet.PresentSelectedKeywordString);
            // When IsPresentMark is true, the bool is concatenated as "True", giving
            // "T_mark=True", so only marked rows are kept. When it is false, "T_id>-1" keeps every
            // row with a non-negative id.
            table = !jCon.PreDataSet.IsPresentMark ? Querry.SelectIndex(table, datatableName + "_id>-1") : Querry.SelectIndex(table, datatableName + "_mark=" + jCon.PreDataSet.IsPresentMark);
            if (!jCon.PreDataSet.IsPresentSequential)
                table = Querry.GetRandomTableIndex(table, table.TableName + "_id", isTableCopy);
            // A DataSet cannot hold two tables with the same name, so the old index table is
            // removed before the new one is renamed and added.
            if (jCon.PreDataSet.CurrentDataSet.Tables.IndexOf(jCon.IniParameter.INDEX_DATATABLE_NAME) >= 0)
                jCon.PreDataSet.CurrentDataSet.Tables.Remove(jCon.IniParameter.INDEX_DATATABLE_NAME);
            table.TableName = jCon.IniParameter.INDEX_DATATABLE_NAME;
            jCon.PreDataSet.CurrentDataSet.Tables.Add(table);
            // AcceptChanges marks every row of the new index table unchanged, so it carries no
            // pending row states.
            jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME].AcceptChanges();
        }

        /// <summary>
        /// Forwards with useEncode false.
        /// </summary>
        public static void AddBatch(Container jCon)
        {
            Controller.AddBatch(jCon, false);
        }

        /// <summary>
        /// Settles the file's format version after reading; ReLoad depends on it to reject files
        /// that are too new. Both version properties are reset first. If the version can be read,
        /// three cases follow. An equal version is kept. An older version has DBNull cells filled
        /// with column defaults and is then marked as the latest. A newer version throws. If the
        /// version cannot be read, the fallback in the catch block fills the defaults and returns
        /// without throwing.
        /// </summary>
        public static void AddBatch(Container jCon, bool useEncode)
        {
            jCon.PreDataSet.OriginalFormatVersion = 0.0;
            jCon.PreDataSet.PresentFormatVersion = 0.0;
            double formatVersion;
            try
            {
                formatVersion = Convert.ToDouble(Controller.GetParameter(jCon.PreDataSet.CurrentDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"));
                jCon.PreDataSet.OriginalFormatVersion = formatVersion;
            }
            catch (Exception)
            {
                // Replaces DBNull cells in every record with the column's DefaultValue. A column
                // with no default keeps DBNull, because DefaultValue is itself DBNull.Value.
                foreach (DataRow row in jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows)
                {
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        if (row[column.ColumnName].Equals(DBNull.Value))
                            row[column.ColumnName] = column.DefaultValue;
                    }
                }
                foreach (DataRow row in jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME].Rows)
                {
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        if (row[column.ColumnName].Equals(DBNull.Value))
                        {
                            // A DBNull format version is filled with 0.0 rather than the column
                            // default, so the retry below can parse it and OriginalFormatVersion
                            // becomes 0.0.
                            if (column.ColumnName.Equals(jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"))
                                row[column.ColumnName] = 0.0;
                            else
                                row[column.ColumnName] = column.DefaultValue;
                        }
                    }
                }
                // PresentFormatVersion is what ParameterUpdate writes back, so a file that goes
                // through this path is stored with the latest version on its next parameter write.
                jCon.PreDataSet.PresentFormatVersion = CreateDataSet.LatestFormatVersion;
                // The retry only updates OriginalFormatVersion; whether it succeeds or fails, the
                // method returns without reaching the version comparison.
                try
                {
                    formatVersion = Convert.ToDouble(Controller.GetParameter(jCon.PreDataSet.CurrentDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"));
                    jCon.PreDataSet.OriginalFormatVersion = formatVersion;
                    return;
                }
                catch 
                {
                    return;
                }
            }
            // The versions are compared as doubles with exact equality, so only exactly equal
            // values take this branch.
            if (formatVersion == CreateDataSet.LatestFormatVersion)
                jCon.PreDataSet.PresentFormatVersion = formatVersion;
            else if (formatVersion < CreateDataSet.LatestFormatVersion)
            {
                // The record table is backfilled only for a file at exactly version 2.0. Any other
                // older version gets only the parameter-table backfill below.
                if (formatVersion == 2.0)
                {
                    foreach (DataRow row in jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows)
                    {
                        foreach (DataColumn column in row.Table.Columns)
                        {
                            if (row[column.ColumnName].Equals(DBNull.Value))
                                row[column.ColumnName] = column.DefaultValue;
                        }
                    }
                }
                foreach (DataRow row in jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME].Rows)
                {
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        if (row[column.ColumnName].Equals(DBNull.Value))
                        {
                            // As in the fallback path, a DBNull format version becomes 0.0 and
                            // other DBNull cells take their column default.
                            if (column.ColumnName.Equals(jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"))
                                row[column.ColumnName] = 0.0;
                            else
                                row[column.ColumnName] = column.DefaultValue;
                        }
                    }
                }
                // The file is marked as the latest version so that the next ParameterUpdate stores
                // that version.
                jCon.PreDataSet.PresentFormatVersion = CreateDataSet.LatestFormatVersion;
            }
            else if (formatVersion > CreateDataSet.LatestFormatVersion)
            {
                // PresentFormatVersion is set before the throw, so it holds the unsupported
                // version afterwards. The exception text reports that version as unsupported, and
                // ReLoad returns that text as its message.
                jCon.PreDataSet.PresentFormatVersion = formatVersion;
                throw new Exception(Convert.ToString(formatVersion) + "形式のファイルに対応していません。 \n最新Versionへアップデートしてください。");
            }
        }

        /// <summary>
        /// Reads the file at PreDataSet.FilePath into a new DataSet and fills all the Original* and
        /// Present* settings from its parameter row. It returns an error message, or an empty
        /// string on success. Messages from the extension check, from ErrorCheck and from AddBatch
        /// are returned, not thrown. An exception from reading the file or from the conversions
        /// further down still propagates.
        /// </summary>
        public static string ReLoad(Container jCon)
        {
            string message = string.Empty;
            // The extension test is case-insensitive, and the expected extension is "." plus
            // APPLICATION_EXTENSION; for example, with "abc", a file named x.ABC passes.
            if (string.Compare(Path.GetExtension(jCon.PreDataSet.FilePath), "." + jCon.IniParameter.APPLICATION_EXTENSION, true) != 0)
                message = jCon.IniParameter.APPLICATION_EXTENSION + "形式以外は開くことができません。";
            if (message.Equals(string.Empty))
            {
                try
                {
                    // OpenFileError is only reached when the extension passed. Its exceptions are
                    // turned into the returned message.
                    message = ErrorCheck.OpenFileError(jCon, false);
                }
                catch (Exception ex)
                {
                    message = ex.Message;
                }
            }
            if (!message.Equals(string.Empty))
                return message;
            // isPdaOkikae is cleared for the rest of the load and restored only on the last line.
            // An early return or exception after this point leaves it false.
            bool isPdaOkikae = jCon.PreDataSet.isPdaOkikae;
            jCon.PreDataSet.isPdaOkikae = false;
            DataSet newDataSet = CreateDataSet.Create(jCon.IniParameter);
            try
            {
                // newDataSet is only reassigned when JDataSet.ReadXml returns. If it throws, the
                // fallback reads plain XML into the empty schema from CreateDataSet.Create. If
                // that also fails, the exception leaves ReLoad.
                newDataSet = JDataSet.ReadXml(jCon, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
            }
            catch
            {
                newDataSet.ReadXml(jCon.PreDataSet.FilePath);
            }

            // The new set is installed before RecordCountError and AddBatch, because both read it
            // through jCon. It therefore stays installed even when either of them reports an
            // error.
            jCon.PreDataSet.CurrentDataSet = newDataSet;
            string recordCountMessage = ErrorCheck.RecordCountError(jCon);
            if (!recordCountMessage.Equals(string.Empty))
                return recordCountMessage;
            try
            {
                Controller.AddBatch(jCon);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            FileInfo fileInfo = new FileInfo(jCon.PreDataSet.FilePath);
            jCon.PreDataSet.FileSize = fileInfo.Length;
            // newDataSet is the same object as CurrentDataSet, so these reads see the cells that
            // AddBatch filled. Convert.ToInt32 and Convert.ToBoolean throw on the empty string
            // that a remaining DBNull cell gives, and such an exception leaves ReLoad.
            jCon.PreDataSet.OriginalFormHeight = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_form_height"));
            jCon.PreDataSet.OriginalFormWidth = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_form_width"));
            jCon.PreDataSet.OriginalSubjectHeight = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_height"));
            jCon.PreDataSet.OriginalSubjectWidth = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_width"));
            jCon.PreDataSet.OriginalBodyHeight = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_height"));
            jCon.PreDataSet.IsOriginalSequential = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_sequential"));
            jCon.PreDataSet.IsOriginalMark = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_mark"));
            // The hidden value is kept as the raw string from GetParameter, with no conversion.
            jCon.PreDataSet.OriginalHidden = Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_hidden");
            jCon.PreDataSet.OriginalSubjectFontName = Convert.ToString(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_font_name"));
            jCon.PreDataSet.OriginalSubjectFontSize = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_font_size"));
            jCon.PreDataSet.IsOriginalSubjectFontBold = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_subject_font_bold"));
            jCon.PreDataSet.IsOriginalSubjectFontItalic = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_subject_font_italic"));
            jCon.PreDataSet.IsOriginalSubjectFontStrikeout = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_subject_font_strikeout"));
            jCon.PreDataSet.IsOriginalSubjectFontUnderline = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_subject_font_underline"));
            jCon.PreDataSet.OriginalSubjectFontColor = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_font_color"));
            jCon.PreDataSet.OriginalSubjectBackColor = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_back_color"));
            jCon.PreDataSet.OriginalBodyFontName = Convert.ToString(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_font_name"));
            jCon.PreDataSet.OriginalBodyFontSize = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_font_size"));
            jCon.PreDataSet.IsOriginalBodyFontBold = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_body_font_bold"));
            jCon.PreDataSet.IsOriginalBodyFontItalic = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_body_font_italic"));
            jCon.PreDataSet.IsOriginalBodyFontStrikeout = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_body_font_strikeout"));
            jCon.PreDataSet.IsOriginalBodyFontUnderline = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_body_font_underline"));
            jCon.PreDataSet.OriginalBodyFontColor = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_font_color"));
            jCon.PreDataSet.OriginalBodyBackColor = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_back_color"));
            jCon.PreDataSet.OriginalPdaSubjectFontName = Convert.ToString(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_font_name"));
            jCon.PreDataSet.OriginalPdaSubjectFontSize = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_font_size"));
            jCon.PreDataSet.IsOriginalPdaSubjectFontBold = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_subject_font_bold"));
            jCon.PreDataSet.IsOriginalPdaSubjectFontItalic = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_subject_font_italic"));
            jCon.PreDataSet.IsOriginalPdaSubjectFontStrikeout = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_subject_font_strikeout"));
            jCon.PreDataSet.IsOriginalPdaSubjectFontUnderline = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_subject_font_underline"));
            jCon.PreDataSet.OriginalPdaSubjectFontColor = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_font_color"));
            jCon.PreDataSet.OriginalPdaSubjectBackColor = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_back_color"));
            jCon.PreDataSet.OriginalPdaBodyFontName = Convert.ToString(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_font_name"));
            jCon.PreDataSet.OriginalPdaBodyFontSize = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_font_size"));
            jCon.PreDataSet.IsOriginalPdaBodyFontBold = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_body_font_bold"));
            jCon.PreDataSet.IsOriginalPdaBodyFontItalic = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_body_font_italic"));
            jCon.PreDataSet.IsOriginalPdaBodyFontStrikeout = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_body_font_strikeout"));
            jCon.PreDataSet.IsOriginalPdaBodyFontUnderline = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_body_font_underline"));
            jCon.PreDataSet.OriginalPdaBodyFontColor = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_font_color"));
            jCon.PreDataSet.OriginalPdaBodyBackColor = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_back_color"));
            jCon.PreDataSet.OriginalCurrentId = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_current_id"));
            jCon.PreDataSet.IsOriginalOrikaesi = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_orikaesi"));
            jCon.PreDataSet.IsOriginalPdaOrikaesi = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_orikaesi"));
            jCon.PreDataSet.IsOriginalSingleTextBox = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_single_textbox"));
            jCon.PreDataSet.IsOriginalPdaSingleTextBox = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_single_textbox"));
            jCon.PreDataSet.OriginalPdaFormHeight = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_form_height"));
            jCon.PreDataSet.OriginalPdaFormWidth = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_form_width"));
            jCon.PreDataSet.OriginalPdaSubjectHeight = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_height"));
            jCon.PreDataSet.OriginalPdaSubjectWidth = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_subject_width"));
            jCon.PreDataSet.OriginalPdaBodyHeight = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_pda_body_height"));
            jCon.PreDataSet.IsOriginalReadOnly = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_readonly"));
            jCon.PreDataSet.IsOriginalPdaReadOnly = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_pda_readonly"));
            jCon.PreDataSet.IsOriginalHeaderIndexSelect = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_header_index_select"));
            jCon.PreDataSet.IsOriginalKeywordSelect = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_keyword_select"));
            jCon.PreDataSet.OriginalSelectedHeaderString = Convert.ToString(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_selected_header_string"));
            jCon.PreDataSet.OriginalSelectedKeywordString = Convert.ToString(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_selected_keyword_string"));
            // Present* starts equal to Original* for every setting, so a freshly loaded file has
            // no pending settings changes. PresentFormatVersion is not in this block because
            // AddBatch has already set it.
            jCon.PreDataSet.PresentSubjectFontName = jCon.PreDataSet.OriginalSubjectFontName;
            jCon.PreDataSet.PresentSubjectFontSize = jCon.PreDataSet.OriginalSubjectFontSize;
            jCon.PreDataSet.IsPresentSubjectFontBold = jCon.PreDataSet.IsOriginalSubjectFontBold;
            jCon.PreDataSet.IsPresentSubjectFontItalic = jCon.PreDataSet.IsOriginalSubjectFontItalic;
            jCon.PreDataSet.IsPresentSubjectFontStrikeout = jCon.PreDataSet.IsOriginalSubjectFontStrikeout;
            jCon.PreDataSet.IsPresentSubjectFontUnderline = jCon.PreDataSet.IsOriginalSubjectFontUnderline;
            jCon.PreDataSet.PresentSubjectFontColor = jCon.PreDataSet.OriginalSubjectFontColor;
            jCon.PreDataSet.PresentSubjectBackColor = jCon.PreDataSet.OriginalSubjectBackColor;
            jCon.PreDataSet.PresentBodyFontName = jCon.PreDataSet.OriginalBodyFontName;
            jCon.PreDataSet.PresentBodyFontSize = jCon.PreDataSet.OriginalBodyFontSize;
            jCon.PreDataSet.IsPresentBodyFontBold = jCon.PreDataSet.IsOriginalBodyFontBold;
            jCon.PreDataSet.IsPresentBodyFontItalic = jCon.PreDataSet.IsOriginalBodyFontItalic;
            jCon.PreDataSet.IsPresentBodyFontStrikeout = jCon.PreDataSet.IsOriginalBodyFontStrikeout;
            jCon.PreDataSet.IsPresentBodyFontUnderline = jCon.PreDataSet.IsOriginalBodyFontUnderline;
            jCon.PreDataSet.PresentBodyFontColor = jCon.PreDataSet.OriginalBodyFontColor;
            jCon.PreDataSet.PresentBodyBackColor = jCon.PreDataSet.OriginalBodyBackColor;
            jCon.PreDataSet.PresentPdaSubjectFontName = jCon.PreDataSet.OriginalPdaSubjectFontName;
            jCon.PreDataSet.PresentPdaSubjectFontSize = jCon.PreDataSet.OriginalPdaSubjectFontSize;
            jCon.PreDataSet.IsPresentPdaSubjectFontBold = jCon.PreDataSet.IsOriginalPdaSubjectFontBold;
            jCon.PreDataSet.IsPresentPdaSubjectFontItalic = jCon.PreDataSet.IsOriginalPdaSubjectFontItalic;
            jCon.PreDataSet.IsPresentPdaSubjectFontStrikeout = jCon.PreDataSet.IsOriginalPdaSubjectFontStrikeout;
            jCon.PreDataSet.IsPresentPdaSubjectFontUnderline = jCon.PreDataSet.IsOriginalPdaSubjectFontUnderline;
            jCon.PreDataSet.PresentPdaSubjectFontColor = jCon.PreDataSet.OriginalPdaSubjectFontColor;
            jCon.PreDataSet.PresentPdaSubjectBackColor = jCon.PreDataSet.OriginalPdaSubjectBackColor;
            jCon.PreDataSet.PresentPdaBodyFontName = jCon.PreDataSet.OriginalPdaBodyFontName;
            jCon.PreDataSet.PresentPdaBodyFontSize = jCon.PreDataSet.OriginalPdaBodyFontSize;
            jCon.PreDataSet.IsPresentPdaBodyFontBold = jCon.PreDataSet.IsOriginalPdaBodyFontBold;
            jCon.PreDataSet.IsPresentPdaBodyFontItalic = jCon.PreDataSet.IsOriginalPdaBodyFontItalic;
            jCon.PreDataSet.IsPresentPdaBodyFontStrikeout = jCon.PreDataSet.IsOriginalPdaBodyFontStrikeout;
            jCon.PreDataSet.IsPresentPdaBodyFontUnderline = jCon.PreDataSet.IsOriginalPdaBodyFontUnderline;
            jCon.PreDataSet.PresentPdaBodyFontColor = jCon.PreDataSet.OriginalPdaBodyFontColor;
            jCon.PreDataSet.PresentPdaBodyBackColor = jCon.PreDataSet.OriginalPdaBodyBackColor;
            jCon.PreDataSet.PresentCurrentId = jCon.PreDataSet.OriginalCurrentId;
            jCon.PreDataSet.IsPresentOrikaesi = jCon.PreDataSet.IsOriginalOrikaesi;
            jCon.PreDataSet.IsPresentPdaOrikaesi = jCon.PreDataSet.IsOriginalPdaOrikaesi;
            jCon.PreDataSet.IsPresentSingleTextBox = jCon.PreDataSet.IsOriginalSingleTextBox;
            jCon.PreDataSet.IsPresentPdaSingleTextBox = jCon.PreDataSet.IsOriginalPdaSingleTextBox;
            jCon.PreDataSet.PresentFormHeight = jCon.PreDataSet.OriginalFormHeight;
            jCon.PreDataSet.PresentFormWidth = jCon.PreDataSet.OriginalFormWidth;
            jCon.PreDataSet.PresentSubjectHeight = jCon.PreDataSet.OriginalSubjectHeight;
            jCon.PreDataSet.PresentSubjectWidth = jCon.PreDataSet.OriginalSubjectWidth;
            jCon.PreDataSet.PresentBodyHeight = jCon.PreDataSet.OriginalBodyHeight;
            jCon.PreDataSet.PresentPdaFormHeight = jCon.PreDataSet.OriginalPdaFormHeight;
            jCon.PreDataSet.PresentPdaFormWidth = jCon.PreDataSet.OriginalPdaFormWidth;
            jCon.PreDataSet.PresentPdaSubjectHeight = jCon.PreDataSet.OriginalPdaSubjectHeight;
            jCon.PreDataSet.PresentPdaSubjectWidth = jCon.PreDataSet.OriginalPdaSubjectWidth;
            jCon.PreDataSet.PresentPdaBodyHeight = jCon.PreDataSet.OriginalPdaBodyHeight;
            jCon.PreDataSet.IsPresentReadOnly = jCon.PreDataSet.IsOriginalReadOnly;
            jCon.PreDataSet.IsPresentPdaReadOnly = jCon.PreDataSet.IsOriginalPdaReadOnly;
            jCon.PreDataSet.IsPresentSequential = jCon.PreDataSet.IsOriginalSequential;
            jCon.PreDataSet.IsPresentMark = jCon.PreDataSet.IsOriginalMark;
            jCon.PreDataSet.PresentHidden = jCon.PreDataSet.OriginalHidden;
            // IniParameter.IsHidden mirrors the hidden value just loaded.
            jCon.IniParameter.IsHidden = jCon.PreDataSet.PresentHidden;
            jCon.PreDataSet.isPdaOkikae = isPdaOkikae;
            // recordCountMessage is empty here, because a non-empty one returned earlier, so a
            // full success returns an empty string.
            return recordCountMessage;
        }

        /// <summary>
        /// The index table is built only when ReLoad succeeded, so after a failed load the DataSet
        /// has no fresh index table.
        /// </summary>
        public static string Load(Container jCon)
        {
            string message = Controller.ReLoad(jCon);
            if (!message.Equals(string.Empty))
                return message;
            Controller.GetIndexTable(jCon);
            return message;
        }

        /// <summary>
        /// Finds the parameter row by the key value "1", the same id that ParameterUpdate writes,
        /// and returns the requested cell as a string. A DBNull cell gives an empty string. If the
        /// lookup result has no rows, Rows[0] throws.
        /// </summary>
        public static string GetParameter(DataSet ds, string targetTableName, string targetColumnName)
        {
            object[] keys = new object[] { "1" };
            System.Data.DataTable findTable = Evdavio.Querry.Find(ds.Tables[targetTableName], keys);
            return findTable.Rows[0][targetColumnName].ToString();
        }

        /// <summary>
        /// num is always 0, so this overload always passes isDummy false and useEncode false and
        /// writes plain XML.
        /// </summary>
        public static string Save(Container jCon, bool isWrite, bool HasFolderSpace)
        {
            int num = 0;
            return Controller.Save(jCon, isWrite, HasFolderSpace, false, num != 0);
        }

        /// <summary>
        /// Saves the current record in memory and then, when isWrite is set, writes the whole
        /// DataSet to FilePath. It returns an empty string on success or when nothing was modified.
        /// Without folder space it refuses with a message. The message depends on whether the
        /// record is new (Id 0) or existing. Nothing is written when the in-memory save returns a
        /// message.
        /// </summary>
        public static string Save(Container jCon, bool isWrite, bool HasFolderSpace, bool isDummy, bool useEncode)
        {
            string empty = string.Empty;
            if (!ErrorCheck.HasModified(jCon))
                return empty;
            if (!HasFolderSpace)
            {
                if (jCon.CurRecord.Id == 0L)
                    return "フォルダ容量不足。新規レコードの追加はできませんでした。";
                return "フォルダ容量不足。レコードの更新はできませんでした。";
            }
            string message = Controller.Save(jCon);
            if (!message.Equals(string.Empty))
                return message;
            if (isWrite)
            {
                // With useEncode the set goes through JDataSet.WriteXml with ENCODE_PASSWORD,
                // which pairs with the JDataSet.ReadXml path in ReLoad. Otherwise it is written as
                // plain XML.
                if (useEncode)
                    JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
                else
                    jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);
            }
            return message;
        }

        /// <summary>
        /// Uses isTableCopy true, isHint true and isReadOnly true.
        /// </summary>
        public static string Save(Container jCon)
        {
            return Controller.Save(jCon, true, true, true);
        }

        /// <summary>
        /// Stores the edits of jCon.CurRecord in the record table and replaces CurRecord with a
        /// freshly built one. An Id of 0 means a record that is not yet in the table and is
        /// appended. Any other Id updates that row. The returned message comes from ErrorCheck; an
        /// empty string means saved or nothing to save.
        /// </summary>
        public static string Save(Container jCon, bool isTableCopy, bool isHint, bool isReadOnly)
        {
            string empty = string.Empty;
            if (!ErrorCheck.HasModified(jCon))
                return empty;
            if (jCon.CurRecord.Id == 0L)
            {
                // The append happens only while the present sequential and mark settings equal
                // IS_SEQUENTIAL and IS_MARK from IniParameter. If either differs, nothing is
                // stored and an empty string is still returned.
                if (jCon.PreDataSet.IsPresentSequential == jCon.IniParameter.IS_SEQUENTIAL && jCon.PreDataSet.IsPresentMark == jCon.IniParameter.IS_MARK)
                {
                    string message = ErrorCheck.InsertRecordError(jCon);
                    if (!message.Equals(string.Empty))
                    {
                        return message;
                    }
                    // InsertEof returns a row position for the appended record. The index is then
                    // rebuilt here with the caller's isTableCopy, after the inserted table has
                    // been installed in the DataSet.
                    jCon.CurRecord.CurrentRowTable = Controller.InsertEof(jCon);
                    Controller.GetIndexTable(jCon, isTableCopy);
                    CurrentRecord currentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], Convert.ToInt64(jCon.CurRecord.CurrentRowTable.CurrentkeyColumnValue), jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, isReadOnly);
                    // Present values are copied from the stored Original values, so the new
                    // CurrentRecord matches what was just saved.
                    currentRecord.PresentSubject = currentRecord.OriginalSubject;
                    currentRecord.PresentBody = currentRecord.OriginalBody;
                    currentRecord.PresentMark = currentRecord.OriginalMark;
                    jCon.CurRecord = currentRecord;
                }
            }
            else
            {
                string message = ErrorCheck.UpdateRecordError(jCon);
                if (!message.Equals(string.Empty))
                    return message;
                // Update returns the same CurrentRowTable it was given, so the CurrentRecord below
                // is rebuilt on the same key. The index table is not rebuilt on this path.
                jCon.CurRecord.CurrentRowTable = Controller.Update(jCon, isTableCopy);
                CurrentRecord currentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], Convert.ToInt64(jCon.CurRecord.CurrentRowTable.CurrentkeyColumnValue), jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, isReadOnly);
                currentRecord.PresentSubject = currentRecord.OriginalSubject;
                currentRecord.PresentBody = currentRecord.OriginalBody;
                currentRecord.PresentMark = currentRecord.OriginalMark;
                jCon.CurRecord = currentRecord;
            }
            return empty;
        }

        /// <summary>
        /// Forwards with isDummy and useEncode false, so any write is plain XML.
        /// </summary>
        public static void Insert(Container jCon, bool isWrite)
        {
            Controller.Insert(jCon, isWrite, false, false);
        }

        /// <summary>
        /// Adds a blank record in memory and then writes the whole set when isWrite is set, encoded
        /// or plain according to useEncode.
        /// </summary>
        public static void Insert(Container jCon, bool isWrite, bool isDummy, bool useEncode)
        {
            Controller.Insert(jCon);
            if (!isWrite)
                return;
            if (useEncode)
                JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
            else
                jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);
        }

        /// <summary>
        /// Uses isTableCopy true and isHint true.
        /// </summary>
        public static void Insert(Container jCon)
        {
            Controller.Insert(jCon, true, true);
        }

        /// <summary>
        /// Adds a blank record and makes it current. The blank field values come from a
        /// CurrentRecord built with key 0. The new id is the largest existing key plus one; for
        /// example, ids 1, 2 and 5 give 6. The row is inserted with the current record's id passed
        /// to Modify.Insert. The table is then replaced and the index rebuilt with its default
        /// isTableCopy of true.
        /// </summary>
        public static void Insert(Container jCon, bool isTableCopy, bool isHint)
        {
            System.Data.DataTable recordTable = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME];
            // The record table is passed both as the record table and as the index table, because
            // only the blank default values are needed from this object.
            CurrentRecord blankRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], recordTable, 0L, jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, false);
            // The key column name comes from the current record's row position, so jCon.CurRecord
            // must already be set when this runs.
            long keyColumnValue = Convert.ToInt64(Calculation.GetMaxValue(recordTable, jCon.CurRecord.CurrentRowTable.KeyColumnName, string.Empty)) + 1L;
            System.Data.DataTable newRecordTable = recordTable.Clone();
            DataRow row = newRecordTable.NewRow();
            row[newRecordTable.TableName + "_id"] = keyColumnValue;
            row[newRecordTable.TableName + "_subject"] = blankRecord.OriginalSubject;
            row[newRecordTable.TableName + "_body"] = blankRecord.OriginalBody;
            row[newRecordTable.TableName + "_mark"] = blankRecord.OriginalMark;
            row[newRecordTable.TableName + "_lastupdate"] = DateTime.Now;
            row[newRecordTable.TableName + "_lastupdate_user"] = jCon.PreDataSet.User;
            row[newRecordTable.TableName + "_binarydata_filename"] = blankRecord.OriginalBinaryDataFileName;
            row[newRecordTable.TableName + "_binarydata_subject"] = blankRecord.OriginalBinaryDataSubject;
            row[newRecordTable.TableName + "_binarydata"] = blankRecord.OriginalBinaryData;
            newRecordTable.Rows.Add(row);
            // Modify.Insert always gets true as its last argument here, whatever isTableCopy is.
            System.Data.DataTable insertedTable = Evdavio.Modify.Insert(recordTable, newRecordTable, jCon.CurRecord.Id.ToString(), true);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(insertedTable.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(insertedTable);
            Controller.GetIndexTable(jCon);
            // The new record becomes current by its computed key.
            CurrentRecord currentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], keyColumnValue, jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, false);
            jCon.CurRecord = currentRecord;
        }

        /// <summary>
        /// Forwards with isDummy and useEncode false, so any write is plain XML.
        /// </summary>
        public static void Delete(Container jCon, bool isWrite)
        {
            Controller.Delete(jCon, isWrite, false, false);
        }

        /// <summary>
        /// Deletes the current record in memory and then writes the whole set when isWrite is set,
        /// encoded or plain according to useEncode.
        /// </summary>
        public static void Delete(Container jCon, bool isWrite, bool isDummy, bool useEncode)
        {
            Controller.Delete(jCon);
            if (!isWrite)
                return;
            if (useEncode)
                JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
            else
                jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);
        }

        /// <summary>
        /// Uses isTableCopy true and isHint true.
        /// </summary>
        public static void Delete(Container jCon)
        {
            Controller.Delete(jCon, true, true);
        }

        /// <summary>
        /// Removes the row whose id equals CurRecord.Id, installs the returned table, and makes a
        /// neighbouring record current. The previous key is taken, or, if that is 0, the next key.
        /// For example, deleting id 7 between ids 4 and 9 selects 4. Deleting the first row, whose
        /// previous key is 0, selects the next row instead.
        /// </summary>
        public static void Delete(Container jCon, bool isTableCopy, bool isHint)
        {
            string datatableName = jCon.IniParameter.DATATABLE_NAME;
            System.Data.DataTable table = Evdavio.Modify.Delete(jCon.PreDataSet.CurrentDataSet.Tables[datatableName], datatableName + "_id=" + jCon.CurRecord.Id, isTableCopy);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(table.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(table);
            // The neighbour keys are read from the row position captured before the delete, so
            // they still describe the rows around the deleted one.
            long keyColumnValue = Convert.ToInt64(jCon.CurRecord.CurrentRowTable.PreviousKeyColumnValue);
            if (keyColumnValue == 0L)
                keyColumnValue = Convert.ToInt64(jCon.CurRecord.CurrentRowTable.NextKeyColumnValue);
            // The index is rebuilt before the new CurrentRecord is built, because that record is
            // given the new index table.
            Controller.GetIndexTable(jCon);
            CurrentRecord currentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], keyColumnValue, jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, false);
            // As in Save, Present values start equal to the stored values, so the newly selected
            // record counts as unmodified.
            currentRecord.PresentSubject = currentRecord.OriginalSubject;
            currentRecord.PresentBody = currentRecord.OriginalBody;
            currentRecord.PresentMark = currentRecord.OriginalMark;
            jCon.CurRecord = currentRecord;
        }

        /// <summary>
        /// Forwards with isDummy and useEncode false, so any write is plain XML.
        /// </summary>
        public static void ParameterUpdate(Container jCon, bool isWrite)
        {
            Controller.ParameterUpdate(jCon, isWrite, false, false);
        }

        /// <summary>
        /// Before storing, the desktop form, subject and body sizes are reset to their loaded
        /// Original values. Size changes made during the session are therefore not saved through
        /// this overload. PDA sizes are not reset. The whole set is then written when isWrite is
        /// set.
        /// </summary>
        public static void ParameterUpdate(Container jCon, bool isWrite, bool isDummy, bool useEncode)
        {
            jCon.PreDataSet.PresentFormHeight = jCon.PreDataSet.OriginalFormHeight;
            jCon.PreDataSet.PresentFormWidth = jCon.PreDataSet.OriginalFormWidth;
            jCon.PreDataSet.PresentSubjectHeight = jCon.PreDataSet.OriginalSubjectHeight;
            jCon.PreDataSet.PresentSubjectWidth = jCon.PreDataSet.OriginalSubjectWidth;
            jCon.PreDataSet.PresentBodyHeight = jCon.PreDataSet.OriginalBodyHeight;
            Controller.ParameterUpdate(jCon);
            if (!isWrite)
                return;
            if (useEncode)
                JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
            else
                jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);
        }

        /// <summary>
        /// Rebuilds the index and uses isTableCopy true.
        /// </summary>
        public static void ParameterUpdate(Container jCon)
        {
            Controller.ParameterUpdate(jCon, true, true);
        }

        /// <summary>
        /// Writes every Present* setting into the parameter row with id 1 through Modify.Update,
        /// using a one-row clone of the parameter table's schema, and installs the returned table.
        /// It optionally rebuilds the index. isPdaOkikae is cleared meanwhile and restored at the
        /// end, so an exception in between leaves it false.
        /// </summary>
        public static void ParameterUpdate(Container jCon, bool isReMakeIndex, bool isTableCopy)
        {
            bool isPdaOkikae = jCon.PreDataSet.isPdaOkikae;
            jCon.PreDataSet.isPdaOkikae = false;
            System.Data.DataTable parameterTable = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME].Clone();
            DataRow row = parameterTable.NewRow();
            // The id 1 is the key that GetParameter looks up as "1", so the parameter table is
            // expected to hold exactly this one row.
            row[parameterTable.TableName + "_id"] = 1;
            row[parameterTable.TableName + "_form_height"] = jCon.PreDataSet.PresentFormHeight;
            row[parameterTable.TableName + "_form_width"] = jCon.PreDataSet.PresentFormWidth;
            row[parameterTable.TableName + "_subject_height"] = jCon.PreDataSet.PresentSubjectHeight;
            row[parameterTable.TableName + "_subject_width"] = jCon.PreDataSet.PresentSubjectWidth;
            row[parameterTable.TableName + "_body_height"] = jCon.PreDataSet.PresentBodyHeight;
            row[parameterTable.TableName + "_is_sequential"] = jCon.PreDataSet.IsPresentSequential;
            row[parameterTable.TableName + "_is_mark"] = jCon.PreDataSet.IsPresentMark;
            row[parameterTable.TableName + "_hidden"] = jCon.PreDataSet.PresentHidden;
            row[parameterTable.TableName + "_subject_font_name"] = jCon.PreDataSet.PresentSubjectFontName;
            row[parameterTable.TableName + "_subject_font_size"] = jCon.PreDataSet.PresentSubjectFontSize;
            row[parameterTable.TableName + "_is_subject_font_bold"] = jCon.PreDataSet.IsPresentSubjectFontBold;
            row[parameterTable.TableName + "_is_subject_font_italic"] = jCon.PreDataSet.IsPresentSubjectFontItalic;
            row[parameterTable.TableName + "_is_subject_font_strikeout"] = jCon.PreDataSet.IsPresentSubjectFontStrikeout;
            row[parameterTable.TableName + "_is_subject_font_underline"] = jCon.PreDataSet.IsPresentSubjectFontUnderline;
            row[parameterTable.TableName + "_subject_font_color"] = jCon.PreDataSet.PresentSubjectFontColor;
            row[parameterTable.TableName + "_subject_back_color"] = jCon.PreDataSet.PresentSubjectBackColor;
            row[parameterTable.TableName + "_body_font_name"] = jCon.PreDataSet.PresentBodyFontName;
            row[parameterTable.TableName + "_body_font_size"] = jCon.PreDataSet.PresentBodyFontSize;
            row[parameterTable.TableName + "_is_body_font_bold"] = jCon.PreDataSet.IsPresentBodyFontBold;
            row[parameterTable.TableName + "_is_body_font_italic"] = jCon.PreDataSet.IsPresentBodyFontItalic;
            row[parameterTable.TableName + "_is_body_font_strikeout"] = jCon.PreDataSet.IsPresentBodyFontStrikeout;
            row[parameterTable.TableName + "_is_body_font_underline"] = jCon.PreDataSet.IsPresentBodyFontUnderline;
            row[parameterTable.TableName + "_body_font_color"] = jCon.PreDataSet.PresentBodyFontColor;
            row[parameterTable.TableName + "_body_back_color"] = jCon.PreDataSet.PresentBodyBackColor;
            row[parameterTable.TableName + "_pda_subject_font_name"] = jCon.PreDataSet.PresentPdaSubjectFontName;
            row[parameterTable.TableName + "_pda_subject_font_size"] = jCon.PreDataSet.PresentPdaSubjectFontSize;
            row[parameterTable.TableName + "_is_pda_subject_font_bold"] = jCon.PreDataSet.IsPresentPdaSubjectFontBold;
            row[parameterTable.TableName + "_is_pda_subject_font_italic"] = jCon.PreDataSet.IsPresentPdaSubjectFontItalic;
            row[parameterTable.TableName + "_is_pda_subject_font_strikeout"] = jCon.PreDataSet.IsPresentPdaSubjectFontStrikeout;
            row[parameterTable.TableName + "_is_pda_subject_font_underline"] = jCon.PreDataSet.IsPresentPdaSubjectFontUnderline;
            row[parameterTable.TableName + "_pda_subject_font_color"] = jCon.PreDataSet.PresentPdaSubjectFontColor;
            row[parameterTable.TableName + "_pda_subject_back_color"] = jCon.PreDataSet.PresentPdaSubjectBackColor;
            row[parameterTable.TableName + "_pda_body_font_name"] = jCon.PreDataSet.PresentPdaBodyFontName;
            row[parameterTable.TableName + "_pda_body_font_size"] = jCon.PreDataSet.PresentPdaBodyFontSize;
            row[parameterTable.TableName + "_is_pda_body_font_bold"] = jCon.PreDataSet.IsPresentPdaBodyFontBold;
            row[parameterTable.TableName + "_is_pda_body_font_italic"] = jCon.PreDataSet.IsPresentPdaBodyFontItalic;
            row[parameterTable.TableName + "_is_pda_body_font_strikeout"] = jCon.PreDataSet.IsPresentPdaBodyFontStrikeout;
            row[parameterTable.TableName + "_is_pda_body_font_underline"] = jCon.PreDataSet.IsPresentPdaBodyFontUnderline;
            row[parameterTable.TableName + "_pda_body_font_color"] = jCon.PreDataSet.PresentPdaBodyFontColor;
            row[parameterTable.TableName + "_pda_body_back_color"] = jCon.PreDataSet.PresentPdaBodyBackColor;
            row[parameterTable.TableName + "_current_id"] = jCon.PreDataSet.PresentCurrentId;
            row[parameterTable.TableName + "_is_orikaesi"] = jCon.PreDataSet.IsPresentOrikaesi;
            row[parameterTable.TableName + "_is_pda_orikaesi"] = jCon.PreDataSet.IsPresentPdaOrikaesi;
            row[parameterTable.TableName + "_is_single_textbox"] = jCon.PreDataSet.IsPresentSingleTextBox;
            row[parameterTable.TableName + "_is_pda_single_textbox"] = jCon.PreDataSet.IsPresentPdaSingleTextBox;
            // For older files AddBatch has set PresentFormatVersion to the latest version, so this
            // is the point where a loaded file's stored version is upgraded.
            row[parameterTable.TableName + "_format_version"] = jCon.PreDataSet.PresentFormatVersion;
            row[parameterTable.TableName + "_pda_form_height"] = jCon.PreDataSet.PresentPdaFormHeight;
            row[parameterTable.TableName + "_pda_form_width"] = jCon.PreDataSet.PresentPdaFormWidth;
            row[parameterTable.TableName + "_pda_subject_height"] = jCon.PreDataSet.PresentPdaSubjectHeight;
            row[parameterTable.TableName + "_pda_subject_width"] = jCon.PreDataSet.PresentPdaSubjectWidth;
            row[parameterTable.TableName + "_pda_body_height"] = jCon.PreDataSet.PresentPdaBodyHeight;
            row[parameterTable.TableName + "_is_readonly"] = jCon.PreDataSet.IsPresentReadOnly;
            row[parameterTable.TableName + "_is_pda_readonly"] = jCon.PreDataSet.IsPresentPdaReadOnly;
            row[parameterTable.TableName + "_is_header_index_select"] = jCon.PreDataSet.IsPresentHeaderIndexSelect;
            row[parameterTable.TableName + "_is_keyword_select"] = jCon.PreDataSet.IsPresentKeywordSelect;
            row[parameterTable.TableName + "_selected_header_string"] = jCon.PreDataSet.PresentSelectedHeaderString;
            row[parameterTable.TableName + "_selected_keyword_string"] = jCon.PreDataSet.PresentSelectedKeywordString;
            parameterTable.Rows.Add(row);
            System.Data.DataTable updatedTable = Evdavio.Modify.Update(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME], jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_id=1", parameterTable, isTableCopy);
            // GetIndexTable takes its filters from the Present* properties and its rows from the
            // record table, not from the parameter table. It can therefore run before the updated
            // parameter table is installed.
            if (isReMakeIndex)
                Controller.GetIndexTable(jCon, isTableCopy);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(updatedTable.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(updatedTable);
            jCon.PreDataSet.isPdaOkikae = isPdaOkikae;
        }

        /// <summary>
        /// Appends the current record's present values as a new row through Modify.InsertEof, with
        /// lastupdate set to the current time and the present user. It returns a CurrentRow
        /// positioned at the end row of the result. The row carries CurRecord.Id, which is 0 when
        /// this is reached from Save. The returned table replaces the record table by name.
        /// </summary>
        protected static Evdavio.CurrentRow InsertEof(Container jCon)
        {
            System.Data.DataTable newRecordTable = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Clone();
            DataRow row = newRecordTable.NewRow();
            row[newRecordTable.TableName + "_id"] = jCon.CurRecord.Id;
            row[newRecordTable.TableName + "_subject"] = jCon.CurRecord.PresentSubject;
            row[newRecordTable.TableName + "_body"] = jCon.CurRecord.PresentBody;
            row[newRecordTable.TableName + "_mark"] = jCon.CurRecord.PresentMark;
            row[newRecordTable.TableName + "_lastupdate"] = DateTime.Now;
            row[newRecordTable.TableName + "_lastupdate_user"] = jCon.PreDataSet.User;
            row[newRecordTable.TableName + "_binarydata_filename"] = jCon.CurRecord.PresentBinaryDataFileName;
            row[newRecordTable.TableName + "_binarydata_subject"] = jCon.CurRecord.PresentBinaryDataSubject;
            row[newRecordTable.TableName + "_binarydata"] = jCon.CurRecord.PresentBinaryData;
            newRecordTable.Rows.Add(row);
            System.Data.DataTable insertedTable = Evdavio.Modify.InsertEof(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], newRecordTable, jCon.CurRecord.CurrentRowTable);
            // A CurrentRow built on the inserted table supplies EofKeyColumnValue, and the
            // returned position is built on that key, so it points at the last row.
            Evdavio.CurrentRow bofRow = new Evdavio.CurrentRow(insertedTable);
            Evdavio.CurrentRow eofRow = new Evdavio.CurrentRow(insertedTable, bofRow.EofKeyColumnValue);
            // This index build runs before the inserted table is installed below. Save builds the
            // index again after this method returns.
            Controller.GetIndexTable(jCon);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(insertedTable.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(insertedTable);
            return eofRow;
        }

        /// <summary>
        /// Uses isTableCopy true.
        /// </summary>
        protected static Evdavio.CurrentRow Update(Container jCon)
        {
            return Controller.Update(jCon, true);
        }

        /// <summary>
        /// Replaces the row with id CurRecord.Id by a row built from the current record's present
        /// values, with lastupdate set to the current time and the present user. It then installs
        /// the returned table. The row position returned is the one already held by CurRecord,
        /// unchanged, and the index is not rebuilt here.
        /// </summary>
        public static Evdavio.CurrentRow Update(Container jCon, bool isTableCopy)
        {
            System.Data.DataTable newRecordTable = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Clone();
            DataRow row = newRecordTable.NewRow();
            row[newRecordTable.TableName + "_id"] = jCon.CurRecord.Id;
            row[newRecordTable.TableName + "_subject"] = jCon.CurRecord.PresentSubject;
            row[newRecordTable.TableName + "_body"] = jCon.CurRecord.PresentBody;
            row[newRecordTable.TableName + "_mark"] = jCon.CurRecord.PresentMark;
            row[newRecordTable.TableName + "_lastupdate"] = DateTime.Now;
            row[newRecordTable.TableName + "_lastupdate_user"] = jCon.PreDataSet.User;
            row[newRecordTable.TableName + "_binarydata_filename"] = jCon.CurRecord.PresentBinaryDataFileName;
            row[newRecordTable.TableName + "_binarydata_subject"] = jCon.CurRecord.PresentBinaryDataSubject;
            row[newRecordTable.TableName + "_binarydata"] = jCon.CurRecord.PresentBinaryData;
            newRecordTable.Rows.Add(row);
            System.Data.DataTable updatedTable = Evdavio.Modify.Update(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.IniParameter.DATATABLE_NAME + "_id=" + jCon.CurRecord.Id, newRecordTable, isTableCopy);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(updatedTable.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(updatedTable);
            return jCon.CurRecord.CurrentRowTable;
        }

        /// <summary>
        /// Reads the whole file and maps each byte to the char with the same code, 0 to 255. The
        /// string therefore has one char per byte and turns back into the same bytes through
        /// GetStringToByte. The length is cast to int, so the file must fit in a single byte array.
        /// </summary>
        public static string GetBinaryToString(string filePath)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            byte[] bytes = new BinaryReader(fileStream).ReadBytes((int)fileStream.Length);
            fileStream.Close();
            return Controller.ConvertBytesToStr(bytes, Controller.ByteSize.One);
        }

        /// <summary>
        /// Builds a font from four style flags. The sixteen branches are the same as OR-ing Bold,
        /// Italic, Underline and Strikeout for each flag that is set. For example, bold and
        /// underline give Bold | Underline, and no flags give Regular.
        /// </summary>
        public static System.Drawing.Font SetFont(string fontName, float fontSize, bool isBold, bool isItalic, bool isStrikeout, bool isUnderline)
        {
            if (isBold && isItalic && isStrikeout && isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
            if (isBold && isItalic && isStrikeout && !isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout);
            if (isBold && isItalic && !isStrikeout && isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            if (isBold && isItalic && !isStrikeout && !isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic);
            if (isBold && !isItalic && isStrikeout && isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Bold | FontStyle.Underline | FontStyle.Strikeout);
            if (isBold && !isItalic && isStrikeout && !isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Bold | FontStyle.Strikeout);
            if (isBold && !isItalic && !isStrikeout && isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Bold | FontStyle.Underline);
            if (isBold && !isItalic && !isStrikeout && !isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Bold);
            if (!isBold && isItalic && isStrikeout && isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);
            if (!isBold && isItalic && isStrikeout && !isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Italic | FontStyle.Strikeout);
            if (!isBold && isItalic && !isStrikeout && isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Italic | FontStyle.Underline);
            if (!isBold && isItalic && !isStrikeout && !isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Italic);
            if (!isBold && !isItalic && isStrikeout && isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Underline | FontStyle.Strikeout);
            if (!isBold && !isItalic && isStrikeout && !isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Strikeout);
            if (!isBold && !isItalic && !isStrikeout && isUnderline)
                return new System.Drawing.Font(fontName, fontSize, FontStyle.Underline);
            return new System.Drawing.Font(fontName, fontSize, FontStyle.Regular);
        }

        /// <summary>
        /// Keeps one byte per char, as the inverse of GetBinaryToString. Chars above 255 lose their
        /// high byte; for example, U+3042 becomes 0x42 on little-endian hardware.
        /// </summary>
        public static byte[] GetStringToByte(string binaryString)
        {
            return Controller.ConvertStrToBytes(binaryString, Controller.ByteSize.One);
        }

        /// <summary>
        /// FileMode.Create creates the file or truncates an existing one, so the file ends up
        /// holding exactly the bytes of target.
        /// </summary>
        public static void BinaryWrite(byte[] target, string filePath)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            fileStream.Write(target, 0, target.Length);
            fileStream.Close();
        }

        /// <summary>
        /// Turns each char into bytes with BitConverter.GetBytes, which gives two bytes in the
        /// machine's byte order. With One only element 0 is kept, which is the low byte on
        /// little-endian hardware, giving one byte per char. With Two both bytes are kept, giving
        /// twice as many bytes as chars.
        /// </summary>
        protected static byte[] ConvertStrToBytes(string str, Controller.ByteSize byteSize)
        {
            byte[] bytes;
            byte[][] buffer;
            char[] charArray = str.ToCharArray();
            if (byteSize == Controller.ByteSize.One)
            {
                bytes = new byte[str.Length];
                buffer = new byte[str.Length][];
                for (int index = 0; index < charArray.Length; ++index)
                {
                    buffer[index] = BitConverter.GetBytes(charArray[index]);
                    bytes[index] = buffer[index][0];
                }
            }
            else
            {
                bytes = new byte[str.Length * 2];
                buffer = new byte[str.Length * 2][];
                int byteIndex = 0;
                for (int charIndex = 0; charIndex < charArray.Length; ++charIndex)
                {
                    buffer[charIndex] = BitConverter.GetBytes(charArray[charIndex]);
                    for (int byteOfChar = 0; byteOfChar < buffer[charIndex].Length; ++byteOfChar)
                        bytes[byteIndex + byteOfChar] = buffer[charIndex][byteOfChar];
                    // Each char fills exactly two output slots, so the write position advances by
                    // 2 per char.
                    byteIndex += 2;
                }
            }
            return bytes;
        }

        /// <summary>
        /// With One, each byte becomes the char with the same code. With Two, each byte pair is
        /// read with BitConverter.ToChar in machine byte order. The char count is the byte count
        /// divided by 2, rounded down, so an odd trailing byte is dropped; for example, 5 bytes
        /// give 2 chars.
        /// </summary>
        protected static string ConvertBytesToStr(byte[] bytes, Controller.ByteSize byteSize)
        {
            char[] chars;
            if (byteSize == Controller.ByteSize.One)
            {
                chars = new char[bytes.Length];
                for (int index = 0; index < bytes.Length; ++index)
                    chars[index] = Convert.ToChar(bytes[index]);
            }
            else
            {
                int startIndex = 0;
                chars = new char[bytes.Length / 2];
                for (int index = 0; index < chars.Length; ++index)
                {
                    chars[index] = BitConverter.ToChar(bytes, startIndex);
                    startIndex += 2;
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// Selects one or two bytes per char for the conversion helpers. Within this class,
        /// GetBinaryToString and GetStringToByte both pass One.
        /// </summary>
        protected enum ByteSize
        {
            One,
            Two,
        }
    }
}
