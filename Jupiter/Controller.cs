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
        public Controller()
        {
        }

        public static System.Data.DataTable SearchTable(System.Data.DataTable dt, string keyWord)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            if (keyWord.Equals(string.Empty))
            {
                dataTable = dt;
            }
            else
            {
                keyWord = keyWord.Replace("'", "''");
                dataTable = Evdavio.Querry.Select(dt, dt.TableName + "_subject like '%" + keyWord + "%' or " + dt.TableName + "_body like '%" + keyWord + "%'");
            }
            return dataTable;
        }

        public static System.Data.DataTable SearchTableHeader(System.Data.DataTable dt, string targetColumn, string keyWord)
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            FormatExchange formatExchange = new FormatExchange();
            dataTable = dt.Clone();
            if (!keyWord.Equals(string.Empty))
                foreach (DataRow dataRow in (InternalDataCollectionBase)dt.Rows)
                {
                    string input = Convert.ToString(dataRow[targetColumn]);
                    MatchCollection matchCollection = formatExchange.GetMatchCollection(input, ".+\\n");
                    if (matchCollection != null && matchCollection.Count >= 1)
                    {
                        string str = matchCollection[0].Value.Replace("\n", string.Empty);
                        if (!str.Equals(string.Empty) && str.IndexOf(keyWord) >= 0)
                            dataTable.ImportRow(dataRow);
                    }
                }
            else
                dataTable = dt;
            return dataTable;
        }

        public static System.Data.DataTable GetHeaderIndexTable(Container jCon)
        {
            System.Data.DataTable dataTable1 = new System.Data.DataTable();
            System.Data.DataTable dataTable2 = new System.Data.DataTable();
            string headerIndexDatatableName = jCon.IniParameter.HEADER_INDEX_DATATABLE_NAME;
            string datatableName = jCon.IniParameter.DATATABLE_NAME;
            System.Data.DataTable table1 = jCon.PreDataSet.CurrentDataSet.Tables[headerIndexDatatableName].Clone();
            foreach (DataRow row in (InternalDataCollectionBase)jCon.PreDataSet.CurrentDataSet.Tables[datatableName].Rows)
            {
                string header = Convert.ToString(row[datatableName + "_subject"]);
                MatchCollection matchCollection = new FormatExchange().GetMatchCollection(header, ".+\\n");
                if (matchCollection != null && matchCollection.Count >= 1)
                {
                    string str = matchCollection[0].Value.Replace("\n", string.Empty);
                    if (table1.Select(datatableName + "_header='" + str.Replace("'", "''") + "'").Length <= 0)
                    {
                        DataRow dataRow = table1.NewRow();
                        dataRow[datatableName + "_id"] = (object)row[datatableName + "_id"];
                        dataRow[datatableName + "_header"] = (object)str;
                        int num = 0;
                        System.Data.DataTable table2 = Controller.SearchTableHeader(jCon.PreDataSet.CurrentDataSet.Tables[datatableName], datatableName + "_subject", str);
                        if (table2 != null)
                            num = table2.Rows.Count;
                        dataRow[datatableName + "_count"] = (object)num;
                        table1.Rows.Add(dataRow);
                    }
                }
            }
            return table1;
        }

        public static void GetIndexTable(Container jCon)
        {
            Controller.GetIndexTable(jCon, true);
        }

        public static void GetIndexTable(Container jCon, bool isTableCopy)
        {
            string datatableName = jCon.IniParameter.DATATABLE_NAME;
            string indexDatatableName = jCon.IniParameter.INDEX_DATATABLE_NAME;
            System.Data.DataTable table = jCon.PreDataSet.CurrentDataSet.Tables[datatableName];
            if (jCon.PreDataSet.IsPresentHeaderIndexSelect && !jCon.PreDataSet.PresentSelectedHeaderString.Equals(string.Empty))
                table = Controller.SearchTableHeader(table, datatableName + "_subject", jCon.PreDataSet.PresentSelectedHeaderString);
            if (jCon.PreDataSet.IsPresentKeywordSelect && !jCon.PreDataSet.PresentSelectedKeywordString.Equals(string.Empty))
                table = Controller.SearchTable(table, jCon.PreDataSet.PresentSelectedKeywordString);
            table = !jCon.PreDataSet.IsPresentMark ? Querry.SelectIndex(table, datatableName + "_id>-1") : Querry.SelectIndex(table, datatableName + "_mark=" + (object)jCon.PreDataSet.IsPresentMark);
            if (!jCon.PreDataSet.IsPresentSequential)
                table = Querry.GetRandomTableIndex(table, table.TableName + "_id", isTableCopy);
            if (jCon.PreDataSet.CurrentDataSet.Tables.IndexOf(jCon.IniParameter.INDEX_DATATABLE_NAME) >= 0)
                jCon.PreDataSet.CurrentDataSet.Tables.Remove(jCon.IniParameter.INDEX_DATATABLE_NAME);
            table.TableName = jCon.IniParameter.INDEX_DATATABLE_NAME;
            jCon.PreDataSet.CurrentDataSet.Tables.Add(table);
            jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME].AcceptChanges();
        }

        public static void AddBatch(Container jCon)
        {
            int num = 0;
            Controller.AddBatch(jCon, num != 0);
        }

        public static void AddBatch(Container jCon, bool useEncode)
        {
            double num1 = 0.0;
            jCon.PreDataSet.OriginalFormatVersion = num1;
            jCon.PreDataSet.PresentFormatVersion = num1;
            double num2;
            try
            {
                num2 = Convert.ToDouble(Controller.GetParameter(jCon.PreDataSet.CurrentDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"));
                jCon.PreDataSet.OriginalFormatVersion = num2;
            }
            catch (Exception)
            {
                foreach (DataRow row1 in (InternalDataCollectionBase)jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows)
                {
                    foreach (DataColumn column in (InternalDataCollectionBase)row1.Table.Columns)
                    {
                        if (row1[column.ColumnName].Equals((object)DBNull.Value))
                            row1[column.ColumnName] = column.DefaultValue;
                    }
                }
                foreach (DataRow row1 in (InternalDataCollectionBase)jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME].Rows)
                {
                    foreach (DataColumn column in (InternalDataCollectionBase)row1.Table.Columns)
                    {
                        if (row1[column.ColumnName].Equals((object)DBNull.Value))
                        {
                            if (column.ColumnName.Equals(jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"))
                                row1[column.ColumnName] = (object)0.0;
                            else
                                row1[column.ColumnName] = column.DefaultValue;
                        }
                    }
                }
                jCon.PreDataSet.PresentFormatVersion = CreateDataSet.LatestFormatVersion;
                try
                {
                    num2 = Convert.ToDouble(Controller.GetParameter(jCon.PreDataSet.CurrentDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"));
                    jCon.PreDataSet.OriginalFormatVersion = num2;
                    return;
                }
                catch 
                {
                    return;
                }
            }
            if (num2 == CreateDataSet.LatestFormatVersion)
                jCon.PreDataSet.PresentFormatVersion = num2;
            else if (num2 < CreateDataSet.LatestFormatVersion)
            {
                if (num2 == 2.0)
                {
                    foreach (DataRow row1 in (InternalDataCollectionBase)jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows)
                    {
                        foreach (DataColumn column in (InternalDataCollectionBase)row1.Table.Columns)
                        {
                            if (row1[column.ColumnName].Equals((object)DBNull.Value))
                                row1[column.ColumnName] = column.DefaultValue;
                        }
                    }
                }
                foreach (DataRow row1 in (InternalDataCollectionBase)jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME].Rows)
                {
                    foreach (DataColumn column in (InternalDataCollectionBase)row1.Table.Columns)
                    {
                        if (row1[column.ColumnName].Equals((object)DBNull.Value))
                        {
                            if (column.ColumnName.Equals(jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_format_version"))
                                row1[column.ColumnName] = (object)0.0;
                            else
                                row1[column.ColumnName] = column.DefaultValue;
                        }
                    }
                }
                jCon.PreDataSet.PresentFormatVersion = CreateDataSet.LatestFormatVersion;
            }
            else if (num2 > CreateDataSet.LatestFormatVersion)
            {
                jCon.PreDataSet.PresentFormatVersion = num2;
                throw new Exception(Convert.ToString(num2) + "形式のファイルに対応していません。 \n最新Versionへアップデートしてください。");
            }
        }

        public static string ReLoad(Container jCon)
        {
            string str1 = string.Empty;
            if (string.Compare(Path.GetExtension(jCon.PreDataSet.FilePath), "." + jCon.IniParameter.APPLICATION_EXTENSION, true) != 0)
                str1 = jCon.IniParameter.APPLICATION_EXTENSION + "形式以外は開くことができません。";
            if (str1.Equals(string.Empty))
            {
                try
                {
                    str1 = ErrorCheck.OpenFileError(jCon, false);
                }
                catch (Exception ex)
                {
                    str1 = ex.Message;
                }
            }
            if (!str1.Equals(string.Empty))
                return str1;
            bool isPdaOkikae = jCon.PreDataSet.isPdaOkikae;
            jCon.PreDataSet.isPdaOkikae = false;
            DataSet newDataSet = CreateDataSet.Create(jCon.IniParameter);
            try
            {
                newDataSet = JDataSet.ReadXml(jCon, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
            }
            catch
            {
                newDataSet.ReadXml(jCon.PreDataSet.FilePath);
            }

            jCon.PreDataSet.CurrentDataSet = newDataSet;
            string str2 = ErrorCheck.RecordCountError(jCon);
            if (!str2.Equals(string.Empty))
                return str2;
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
            jCon.PreDataSet.OriginalFormHeight = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_form_height"));
            jCon.PreDataSet.OriginalFormWidth = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_form_width"));
            jCon.PreDataSet.OriginalSubjectHeight = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_height"));
            jCon.PreDataSet.OriginalSubjectWidth = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_subject_width"));
            jCon.PreDataSet.OriginalBodyHeight = Convert.ToInt32(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_body_height"));
            jCon.PreDataSet.IsOriginalSequential = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_sequential"));
            jCon.PreDataSet.IsOriginalMark = Convert.ToBoolean(Controller.GetParameter(newDataSet, jCon.IniParameter.PARAMETER_DATATABLE_NAME, jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_is_mark"));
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
            jCon.IniParameter.IsHidden = jCon.PreDataSet.PresentHidden;
            jCon.PreDataSet.isPdaOkikae = isPdaOkikae;
            return str2;
        }

        public static string Load(Container jCon)
        {
            string empty = string.Empty;
            string str = Controller.ReLoad(jCon);
            if (!str.Equals(string.Empty))
                return str;
            Controller.GetIndexTable(jCon);
            return str;
        }

        public static string GetParameter(DataSet ds, string targetTableName, string targetColumnName)
        {
            object[] keys = new object[] { "1" };
            System.Data.DataTable findTable = Evdavio.Querry.Find(ds.Tables[targetTableName], keys);
            return findTable.Rows[0][targetColumnName].ToString();
        }

        public static string Save(Container jCon, bool isWrite, bool HasFolderSpace)
        {
            int num = 0;
            return Controller.Save(jCon, isWrite, HasFolderSpace, false, num != 0);
        }

        public static string Save(Container jCon, bool isWrite, bool HasFolderSpace, bool isDummy, bool useEncode)
        {
            string str = string.Empty;
            if (!ErrorCheck.HasModified(jCon))
                return str;
            if (!HasFolderSpace)
            {
                if ((long)jCon.CurRecord.Id == 0L)
                    return "フォルダ容量不足。新規レコードの追加はできませんでした。";
                return "フォルダ容量不足。レコードの更新はできませんでした。";
            }
            string str1 = Controller.Save(jCon);
            if (!str1.Equals(string.Empty))
                return str1;
            if (isWrite)
            {
                if (useEncode)
                    JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
                else
                    jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);
            }
            return str1;
        }

        public static string Save(Container jCon)
        {
            return Controller.Save(jCon, true, true, true);
        }

        public static string Save(Container jCon, bool isTableCopy, bool isHint, bool isReadOnly)
        {
            string empty = string.Empty;
            if (!ErrorCheck.HasModified(jCon))
                return empty;
            if ((long)jCon.CurRecord.Id == 0L)
            {
                if (jCon.PreDataSet.IsPresentSequential == jCon.IniParameter.IS_SEQUENTIAL && jCon.PreDataSet.IsPresentMark == jCon.IniParameter.IS_MARK)
                {
                    string str = ErrorCheck.InsertRecordError(jCon);
                    if (!str.Equals(string.Empty))
                    {
                        return str;
                    }
                    jCon.CurRecord.CurrentRowTable = Controller.InsertEof(jCon);
                    Controller.GetIndexTable(jCon, isTableCopy);
                    CurrentRecord currentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], Convert.ToInt64(jCon.CurRecord.CurrentRowTable.CurrentkeyColumnValue), jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, isReadOnly);
                    currentRecord.PresentSubject = currentRecord.OriginalSubject;
                    currentRecord.PresentBody = currentRecord.OriginalBody;
                    currentRecord.PresentMark = currentRecord.OriginalMark;
                    jCon.CurRecord = currentRecord;
                }
            }
            else
            {
                string str1 = ErrorCheck.UpdateRecordError(jCon);
                if (!str1.Equals(string.Empty))
                    return str1;
                jCon.CurRecord.CurrentRowTable = Controller.Update(jCon, isTableCopy);
                CurrentRecord currentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], Convert.ToInt64(jCon.CurRecord.CurrentRowTable.CurrentkeyColumnValue), jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, isReadOnly);
                currentRecord.PresentSubject = currentRecord.OriginalSubject;
                currentRecord.PresentBody = currentRecord.OriginalBody;
                currentRecord.PresentMark = currentRecord.OriginalMark;
                jCon.CurRecord = currentRecord;
            }
            return empty;
        }

        public static void Insert(Container jCon, bool isWrite)
        {
            int num = 0;
            Controller.Insert(jCon, isWrite, false, num != 0);
        }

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

        public static void Insert(Container jCon)
        {
            Controller.Insert(jCon, true, true);
        }

        public static void Insert(Container jCon, bool isTableCopy, bool isHint)
        {
            System.Data.DataTable table1 = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME];
            CurrentRecord blankRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], table1, 0L, jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, false);
            long keyColumnValue = Convert.ToInt64(Calculation.GetMaxValue(table1, jCon.CurRecord.CurrentRowTable.KeyColumnName, string.Empty)) + 1L;
            System.Data.DataTable table2 = table1.Clone();
            DataRow row = table2.NewRow();
            row[table2.TableName + "_id"] = (object)keyColumnValue;
            row[table2.TableName + "_subject"] = (object)blankRecord.OriginalSubject;
            row[table2.TableName + "_body"] = (object)blankRecord.OriginalBody;
            row[table2.TableName + "_mark"] = (object)blankRecord.OriginalMark;
            row[table2.TableName + "_lastupdate"] = (object)DateTime.Now;
            row[table2.TableName + "_lastupdate_user"] = (object)jCon.PreDataSet.User;
            row[table2.TableName + "_binarydata_filename"] = (object)blankRecord.OriginalBinaryDataFileName;
            row[table2.TableName + "_binarydata_subject"] = (object)blankRecord.OriginalBinaryDataSubject;
            row[table2.TableName + "_binarydata"] = (object)blankRecord.OriginalBinaryData;
            table2.Rows.Add(row);
            System.Data.DataTable table3 = Evdavio.Modify.Insert(table1, table2, jCon.CurRecord.Id.ToString(), true);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(table3.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(table3);
            Controller.GetIndexTable(jCon);
            CurrentRecord currentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], keyColumnValue, jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, false);
            jCon.CurRecord = currentRecord;
        }

        public static void Delete(Container jCon, bool isWrite)
        {
            int num = 0;
            Controller.Delete(jCon, isWrite, false, num != 0);
        }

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

        public static void Delete(Container jCon)
        {
            Controller.Delete(jCon, true, true);
        }

        public static void Delete(Container jCon, bool isTableCopy, bool isHint)
        {
            string datatableName = jCon.IniParameter.DATATABLE_NAME;
            System.Data.DataTable table = Evdavio.Modify.Delete(jCon.PreDataSet.CurrentDataSet.Tables[datatableName], datatableName + "_id=" + (object)jCon.CurRecord.Id, isTableCopy);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(table.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(table);
            long keyColumnValue = Convert.ToInt64(jCon.CurRecord.CurrentRowTable.PreviousKeyColumnValue);
            if (keyColumnValue == 0L)
                keyColumnValue = Convert.ToInt64(jCon.CurRecord.CurrentRowTable.NextKeyColumnValue);
            Controller.GetIndexTable(jCon);
            CurrentRecord currentRecord = new CurrentRecord(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME], Convert.ToInt64(keyColumnValue), jCon.PreDataSet.FileSize, jCon, isTableCopy, isHint, false);
            currentRecord.PresentSubject = currentRecord.OriginalSubject;
            currentRecord.PresentBody = currentRecord.OriginalBody;
            currentRecord.PresentMark = currentRecord.OriginalMark;
            jCon.CurRecord = currentRecord;
        }

        public static void ParameterUpdate(Container jCon, bool isWrite)
        {
            int num = 0;
            Controller.ParameterUpdate(jCon, isWrite, false, num != 0);
        }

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

        public static void ParameterUpdate(Container jCon)
        {
            Controller.ParameterUpdate(jCon, true, true);
        }

        public static void ParameterUpdate(Container jCon, bool isReMakeIndex, bool isTableCopy)
        {
            bool isPdaOkikae = jCon.PreDataSet.isPdaOkikae;
            jCon.PreDataSet.isPdaOkikae = false;
            System.Data.DataTable table1 = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME].Clone();
            DataRow row = table1.NewRow();
            row[table1.TableName + "_id"] = (object)1;
            row[table1.TableName + "_form_height"] = (object)jCon.PreDataSet.PresentFormHeight;
            row[table1.TableName + "_form_width"] = (object)jCon.PreDataSet.PresentFormWidth;
            row[table1.TableName + "_subject_height"] = (object)jCon.PreDataSet.PresentSubjectHeight;
            row[table1.TableName + "_subject_width"] = (object)jCon.PreDataSet.PresentSubjectWidth;
            row[table1.TableName + "_body_height"] = (object)jCon.PreDataSet.PresentBodyHeight;
            row[table1.TableName + "_is_sequential"] = (object)jCon.PreDataSet.IsPresentSequential;
            row[table1.TableName + "_is_mark"] = (object)jCon.PreDataSet.IsPresentMark;
            row[table1.TableName + "_hidden"] = (object)jCon.PreDataSet.PresentHidden;
            row[table1.TableName + "_subject_font_name"] = (object)jCon.PreDataSet.PresentSubjectFontName;
            row[table1.TableName + "_subject_font_size"] = (object)jCon.PreDataSet.PresentSubjectFontSize;
            row[table1.TableName + "_is_subject_font_bold"] = (object)jCon.PreDataSet.IsPresentSubjectFontBold;
            row[table1.TableName + "_is_subject_font_italic"] = (object)jCon.PreDataSet.IsPresentSubjectFontItalic;
            row[table1.TableName + "_is_subject_font_strikeout"] = (object)jCon.PreDataSet.IsPresentSubjectFontStrikeout;
            row[table1.TableName + "_is_subject_font_underline"] = (object)jCon.PreDataSet.IsPresentSubjectFontUnderline;
            row[table1.TableName + "_subject_font_color"] = (object)jCon.PreDataSet.PresentSubjectFontColor;
            row[table1.TableName + "_subject_back_color"] = (object)jCon.PreDataSet.PresentSubjectBackColor;
            row[table1.TableName + "_body_font_name"] = (object)jCon.PreDataSet.PresentBodyFontName;
            row[table1.TableName + "_body_font_size"] = (object)jCon.PreDataSet.PresentBodyFontSize;
            row[table1.TableName + "_is_body_font_bold"] = (object)jCon.PreDataSet.IsPresentBodyFontBold;
            row[table1.TableName + "_is_body_font_italic"] = (object)jCon.PreDataSet.IsPresentBodyFontItalic;
            row[table1.TableName + "_is_body_font_strikeout"] = (object)jCon.PreDataSet.IsPresentBodyFontStrikeout;
            row[table1.TableName + "_is_body_font_underline"] = (object)jCon.PreDataSet.IsPresentBodyFontUnderline;
            row[table1.TableName + "_body_font_color"] = (object)jCon.PreDataSet.PresentBodyFontColor;
            row[table1.TableName + "_body_back_color"] = (object)jCon.PreDataSet.PresentBodyBackColor;
            row[table1.TableName + "_pda_subject_font_name"] = (object)jCon.PreDataSet.PresentPdaSubjectFontName;
            row[table1.TableName + "_pda_subject_font_size"] = (object)jCon.PreDataSet.PresentPdaSubjectFontSize;
            row[table1.TableName + "_is_pda_subject_font_bold"] = (object)jCon.PreDataSet.IsPresentPdaSubjectFontBold;
            row[table1.TableName + "_is_pda_subject_font_italic"] = (object)jCon.PreDataSet.IsPresentPdaSubjectFontItalic;
            row[table1.TableName + "_is_pda_subject_font_strikeout"] = (object)jCon.PreDataSet.IsPresentPdaSubjectFontStrikeout;
            row[table1.TableName + "_is_pda_subject_font_underline"] = (object)jCon.PreDataSet.IsPresentPdaSubjectFontUnderline;
            row[table1.TableName + "_pda_subject_font_color"] = (object)jCon.PreDataSet.PresentPdaSubjectFontColor;
            row[table1.TableName + "_pda_subject_back_color"] = (object)jCon.PreDataSet.PresentPdaSubjectBackColor;
            row[table1.TableName + "_pda_body_font_name"] = (object)jCon.PreDataSet.PresentPdaBodyFontName;
            row[table1.TableName + "_pda_body_font_size"] = (object)jCon.PreDataSet.PresentPdaBodyFontSize;
            row[table1.TableName + "_is_pda_body_font_bold"] = (object)jCon.PreDataSet.IsPresentPdaBodyFontBold;
            row[table1.TableName + "_is_pda_body_font_italic"] = (object)jCon.PreDataSet.IsPresentPdaBodyFontItalic;
            row[table1.TableName + "_is_pda_body_font_strikeout"] = (object)jCon.PreDataSet.IsPresentPdaBodyFontStrikeout;
            row[table1.TableName + "_is_pda_body_font_underline"] = (object)jCon.PreDataSet.IsPresentPdaBodyFontUnderline;
            row[table1.TableName + "_pda_body_font_color"] = (object)jCon.PreDataSet.PresentPdaBodyFontColor;
            row[table1.TableName + "_pda_body_back_color"] = (object)jCon.PreDataSet.PresentPdaBodyBackColor;
            row[table1.TableName + "_current_id"] = (object)jCon.PreDataSet.PresentCurrentId;
            row[table1.TableName + "_is_orikaesi"] = (object)jCon.PreDataSet.IsPresentOrikaesi;
            row[table1.TableName + "_is_pda_orikaesi"] = (object)jCon.PreDataSet.IsPresentPdaOrikaesi;
            row[table1.TableName + "_is_single_textbox"] = (object)jCon.PreDataSet.IsPresentSingleTextBox;
            row[table1.TableName + "_is_pda_single_textbox"] = (object)jCon.PreDataSet.IsPresentPdaSingleTextBox;
            row[table1.TableName + "_format_version"] = (object)jCon.PreDataSet.PresentFormatVersion;
            row[table1.TableName + "_pda_form_height"] = (object)jCon.PreDataSet.PresentPdaFormHeight;
            row[table1.TableName + "_pda_form_width"] = (object)jCon.PreDataSet.PresentPdaFormWidth;
            row[table1.TableName + "_pda_subject_height"] = (object)jCon.PreDataSet.PresentPdaSubjectHeight;
            row[table1.TableName + "_pda_subject_width"] = (object)jCon.PreDataSet.PresentPdaSubjectWidth;
            row[table1.TableName + "_pda_body_height"] = (object)jCon.PreDataSet.PresentPdaBodyHeight;
            row[table1.TableName + "_is_readonly"] = (object)jCon.PreDataSet.IsPresentReadOnly;
            row[table1.TableName + "_is_pda_readonly"] = (object)jCon.PreDataSet.IsPresentPdaReadOnly;
            row[table1.TableName + "_is_header_index_select"] = (object)jCon.PreDataSet.IsPresentHeaderIndexSelect;
            row[table1.TableName + "_is_keyword_select"] = (object)jCon.PreDataSet.IsPresentKeywordSelect;
            row[table1.TableName + "_selected_header_string"] = (object)jCon.PreDataSet.PresentSelectedHeaderString;
            row[table1.TableName + "_selected_keyword_string"] = (object)jCon.PreDataSet.PresentSelectedKeywordString;
            table1.Rows.Add(row);
            System.Data.DataTable table2 = Evdavio.Modify.Update(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME], jCon.IniParameter.PARAMETER_DATATABLE_NAME + "_id=1", table1, isTableCopy);
            if (isReMakeIndex)
                Controller.GetIndexTable(jCon, isTableCopy);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(table2.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(table2);
            jCon.PreDataSet.isPdaOkikae = isPdaOkikae;
        }

        protected static Evdavio.CurrentRow InsertEof(Container jCon)
        {
            System.Data.DataTable table1 = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Clone();
            DataRow row = table1.NewRow();
            row[table1.TableName + "_id"] = (object)jCon.CurRecord.Id;
            row[table1.TableName + "_subject"] = (object)jCon.CurRecord.PresentSubject;
            row[table1.TableName + "_body"] = (object)jCon.CurRecord.PresentBody;
            row[table1.TableName + "_mark"] = (object)jCon.CurRecord.PresentMark;
            row[table1.TableName + "_lastupdate"] = (object)DateTime.Now;
            row[table1.TableName + "_lastupdate_user"] = (object)jCon.PreDataSet.User;
            row[table1.TableName + "_binarydata_filename"] = (object)jCon.CurRecord.PresentBinaryDataFileName;
            row[table1.TableName + "_binarydata_subject"] = (object)jCon.CurRecord.PresentBinaryDataSubject;
            row[table1.TableName + "_binarydata"] = (object)jCon.CurRecord.PresentBinaryData;
            table1.Rows.Add(row);
            System.Data.DataTable table2 = Evdavio.Modify.InsertEof(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], table1, jCon.CurRecord.CurrentRowTable);
            Evdavio.CurrentRow currentRow1 = new Evdavio.CurrentRow(table2);
            Evdavio.CurrentRow currentRow2 = new Evdavio.CurrentRow(table2, currentRow1.EofKeyColumnValue);
            Controller.GetIndexTable(jCon);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(table2.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(table2);
            return currentRow2;
        }

        protected static Evdavio.CurrentRow Update(Container jCon)
        {
            return Controller.Update(jCon, true);
        }

        public static Evdavio.CurrentRow Update(Container jCon, bool isTableCopy)
        {
            System.Data.DataTable table1 = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Clone();
            DataRow row = table1.NewRow();
            row[table1.TableName + "_id"] = (object)jCon.CurRecord.Id;
            row[table1.TableName + "_subject"] = (object)jCon.CurRecord.PresentSubject;
            row[table1.TableName + "_body"] = (object)jCon.CurRecord.PresentBody;
            row[table1.TableName + "_mark"] = (object)jCon.CurRecord.PresentMark;
            row[table1.TableName + "_lastupdate"] = (object)DateTime.Now;
            row[table1.TableName + "_lastupdate_user"] = (object)jCon.PreDataSet.User;
            row[table1.TableName + "_binarydata_filename"] = (object)jCon.CurRecord.PresentBinaryDataFileName;
            row[table1.TableName + "_binarydata_subject"] = (object)jCon.CurRecord.PresentBinaryDataSubject;
            row[table1.TableName + "_binarydata"] = (object)jCon.CurRecord.PresentBinaryData;
            table1.Rows.Add(row);
            System.Data.DataTable table2 = Evdavio.Modify.Update(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.IniParameter.DATATABLE_NAME + "_id=" + (object)jCon.CurRecord.Id, table1, isTableCopy);
            jCon.PreDataSet.CurrentDataSet.Tables.Remove(table2.TableName);
            jCon.PreDataSet.CurrentDataSet.Tables.Add(table2);
            return jCon.CurRecord.CurrentRowTable;
        }

        public static string GetBinaryToString(string filePath)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            byte[] bytes = new BinaryReader((Stream)fileStream).ReadBytes((int)fileStream.Length);
            return Controller.ConvertBytesToStr(bytes, Controller.ByteSize.One);
        }

        public static System.Drawing.Font SetFont(string fontName, float fontSize, bool isBold, bool isItalic, bool isStrikeout, bool isUnderline)
        {
            System.Drawing.Font font = new System.Drawing.Font(fontName, fontSize, FontStyle.Regular);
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
            return font;
        }

        public static byte[] GetStringToByte(string binaryString)
        {
            return Controller.ConvertStrToBytes(binaryString, Controller.ByteSize.One);
        }

        public static void BinaryWrite(byte[] target, string filePath)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            fileStream.Write(target, 0, target.Length);
            fileStream.Close();
        }

        protected static byte[] ConvertStrToBytes(string str, Controller.ByteSize byteSize)
        {
            byte[] numArray;
            byte[][] buffer;
            char[] charArray = str.ToCharArray();
            if (byteSize == Controller.ByteSize.One)
            {
                numArray = new byte[str.Length];
                buffer = new byte[str.Length][];
                for (int index = 0; index < charArray.Length; ++index)
                {
                    buffer[index] = BitConverter.GetBytes(charArray[index]);
                    numArray[index] = buffer[index][0];
                }
            }
            else
            {
                numArray = new byte[str.Length * 2];
                buffer = new byte[str.Length * 2][];
                int index1 = 0;
                for (int index2 = 0; index2 < charArray.Length; ++index2)
                {
                    buffer[index2] = BitConverter.GetBytes(charArray[index2]);
                    for (int index3 = 0; index3 < buffer[index2].Length; ++index3)
                        numArray[index1 + index3] = buffer[index2][index3];
                    index1 += 2;
                }
            }
            return numArray;
        }

        protected static string ConvertBytesToStr(byte[] bytes, Controller.ByteSize byteSize)
        {
            char[] chArray;
            if (byteSize == Controller.ByteSize.One)
            {
                chArray = new char[bytes.Length];
                for (int index = 0; index < bytes.Length; ++index)
                    chArray[index] = Convert.ToChar(bytes[index]);
            }
            else
            {
                int startIndex = 0;
                chArray = new char[bytes.Length / 2];
                for (int index = 0; index < chArray.Length; ++index)
                {
                    chArray[index] = BitConverter.ToChar(bytes, startIndex);
                    startIndex += 2;
                }
            }
            return new string(chArray);
        }

        protected enum ByteSize
        {
            One,
            Two,
        }
    }
}
