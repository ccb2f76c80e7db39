/*
 * Static validation helpers that read a Container's working dataset, its PreDataSet settings and
 * its current record, and report problems either as a boolean or as a Japanese message string
 * where string.Empty means no error. Mark checks count rows of the main table whose mark column is
 * true. HasParameterModified compares each Original setting with its Present counterpart and
 * builds a change log. Opening a file runs extension, read, dataset-name, error-flag and
 * record-count checks in turn. Inserting runs record count, file size and then the update checks,
 * and updating runs file size and then forbidden-string checks, stopping at the first non-empty
 * message.
 */
using System;
using System.Collections;
using System.IO;

using System.Data;

using Evdavio;

namespace Jupiter
{

	/// <summary>
	/// データエラーチェッククラスです。
	/// </summary>
	public class ErrorCheck
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ErrorCheck()
		{
		}


		#region クラスメソッド

		/// <summary>
		/// マークされているレコードの数を戻します
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static int MarkedCount(Container jCon)
		{
			// The main table is looked up by the configured name, and its mark column is that name
			// plus "_mark", so a table named T gives the filter "T_mark=true".
			DataTable dataTable = jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME];
			// DataTable.Select returns an empty array when no row matches, so an unmarked table
			// gives 0 rather than an error.
			DataRow[] rows = dataTable.Select(jCon.IniParameter.DATATABLE_NAME + "_" + "mark" + "=" + "true");

			return rows.Length;
		}

		/// <summary>
		/// マークされているレコードがあるか
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static bool HasMarked(Container jCon, bool isDummy)
		{
			// Any positive count means true: 1 or more marked rows gives true, 0 gives false,
			// whatever the sequential setting.
			int markedCount = MarkedCount(jCon);
			if(markedCount > 0) return true;

			return false;
		}



		/// <summary>
		/// シーケンシャルモードのため、マークはひとつ以上持てない時有効です。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static bool HasMarked(Container jCon)
		{
			// Uses the same "_mark=true" filter as MarkedCount, but goes through Querry.Select and
			// decides from the row count of the table it returns.
			DataTable dataTable = Querry.Select(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME], jCon.IniParameter.DATATABLE_NAME + "_" + "mark" + "=" + "true");


			// Two or more marked rows always count as marked, whatever the mode.
			if(dataTable.Rows.Count > 1) return true;

			// A single marked row counts only when the present settings are sequential; zero
			// marks, or one mark in non-sequential mode, gives false.
			if(dataTable.Rows.Count == 1 && jCon.PreDataSet.IsPresentSequential) return true;

			return false;
		}

		/// <summary>
		/// パラメーター設定にかかわる項目に変更があるか否かを戻します。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static bool HasParameterModified(Container jCon)
		{
			// The message is built and then discarded, and the current ID is not compared because
			// false is passed, so record navigation alone never counts as a parameter change.
			string modifiedMessage = string.Empty;
			return HasParameterModified(jCon, false, ref modifiedMessage);
		}

		/// <summary>
		/// パラメーター設定にかかわる項目に変更があるか否かを戻します。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static bool HasParameterModified(Container jCon, bool isCurrentIdCheck, ref string ModifiedMessage)
		{
			// Every comparison runs without returning early, so the message lists every
			// difference, not just the first. Once ret is true it stays true. Each difference
			// appends "label:old->new" plus CRLF to whatever text the caller passed in, because
			// the string is never cleared here. For example, a form height changed from 400 to 500
			// adds "フォーム高:400->500" and a line break.
			bool ret = false;

			if(jCon.PreDataSet.OriginalFormHeight    != jCon.PreDataSet.PresentFormHeight)
			{
				ret = true;
				ModifiedMessage += "フォーム高:" + jCon.PreDataSet.OriginalFormHeight.ToString() + "->" + jCon.PreDataSet.PresentFormHeight.ToString();
				ModifiedMessage += "\r\n";
			}

			if(jCon.PreDataSet.OriginalFormWidth     != jCon.PreDataSet.PresentFormWidth)
			{
				ret = true;
				ModifiedMessage += "フォーム幅:" + jCon.PreDataSet.OriginalFormWidth.ToString() + "->" + jCon.PreDataSet.PresentFormWidth.ToString();
				ModifiedMessage += "\r\n";
			}


			if(jCon.PreDataSet.OriginalSubjectHeight    != jCon.PreDataSet.PresentSubjectHeight)
			{
				ret = true;
				ModifiedMessage += "上段ペイン高:" + jCon.PreDataSet.OriginalSubjectHeight.ToString() + "->" + jCon.PreDataSet.PresentSubjectHeight.ToString();
				ModifiedMessage += "\r\n";
			}

			if(jCon.PreDataSet.OriginalSubjectWidth     != jCon.PreDataSet.PresentSubjectWidth)
			{
				ret = true;
				ModifiedMessage += "上段ペイン幅:" + jCon.PreDataSet.OriginalSubjectWidth.ToString() + "->" + jCon.PreDataSet.PresentSubjectWidth.ToString();
				ModifiedMessage += "\r\n";
			}

			if(jCon.PreDataSet.OriginalBodyHeight       != jCon.PreDataSet.PresentBodyHeight)
			{
				ret = true;
				ModifiedMessage += "下段ペイン高:" + jCon.PreDataSet.OriginalBodyHeight.ToString() + "->" + jCon.PreDataSet.PresentBodyHeight.ToString();
				ModifiedMessage += "\r\n";
			}


			if(jCon.PreDataSet.IsOriginalSequential      != jCon.PreDataSet.IsPresentSequential)
			{
				ret = true;
				ModifiedMessage += "シーケンシャル:" + jCon.PreDataSet.IsOriginalSequential.ToString() + "->" + jCon.PreDataSet.IsPresentSequential.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalMark            != jCon.PreDataSet.IsPresentMark)
			{
				ret = true;
				ModifiedMessage += "マーク絞込み:" + jCon.PreDataSet.IsOriginalMark.ToString() + "->" + jCon.PreDataSet.IsPresentMark.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.OriginalHidden            != jCon.PreDataSet.PresentHidden)
			{
				ret = true;
				ModifiedMessage += "隠し方:" + jCon.PreDataSet.OriginalHidden + "->" + jCon.PreDataSet.PresentHidden;
				ModifiedMessage += "\r\n";
			}


			if(jCon.PreDataSet.OriginalSubjectFontName != jCon.PreDataSet.PresentSubjectFontName)
			{
				ret = true;
				ModifiedMessage += "上段フォント名:" + jCon.PreDataSet.OriginalSubjectFontName + "->" + jCon.PreDataSet.PresentSubjectFontName;
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.OriginalSubjectFontSize     != jCon.PreDataSet.PresentSubjectFontSize)
			{
				ret = true;
				ModifiedMessage += "上段フォントサイズ:" + jCon.PreDataSet.OriginalSubjectFontSize.ToString() + "->" + jCon.PreDataSet.PresentSubjectFontSize.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalSubjectFontBold      != jCon.PreDataSet.IsPresentSubjectFontBold)
			{
				ret = true;
				ModifiedMessage += "上段フォントFontBold:" + jCon.PreDataSet.IsOriginalSubjectFontBold.ToString() + "->" + jCon.PreDataSet.IsPresentSubjectFontBold.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalSubjectFontItalic    != jCon.PreDataSet.IsPresentSubjectFontItalic)
			{
				ret = true;
				ModifiedMessage += "上段フォントFontItalic:" + jCon.PreDataSet.IsOriginalSubjectFontItalic.ToString() + "->" + jCon.PreDataSet.IsPresentSubjectFontItalic.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalSubjectFontStrikeout != jCon.PreDataSet.IsPresentSubjectFontStrikeout)
			{
				ret = true;
				ModifiedMessage += "上段フォントFontStrikeout:" + jCon.PreDataSet.IsOriginalSubjectFontStrikeout.ToString() + "->" + jCon.PreDataSet.IsPresentSubjectFontStrikeout.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalSubjectFontUnderline != jCon.PreDataSet.IsPresentSubjectFontUnderline)
			{
				ret = true;
				ModifiedMessage += "上段フォントFontUnderline:" + jCon.PreDataSet.IsOriginalSubjectFontUnderline.ToString() + "->" + jCon.PreDataSet.IsPresentSubjectFontUnderline.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.OriginalSubjectFontColor    != jCon.PreDataSet.PresentSubjectFontColor)
			{
				ret = true;
				ModifiedMessage += "上段フォントFontColor:" + jCon.PreDataSet.OriginalSubjectFontColor.ToString() + "->" + jCon.PreDataSet.PresentSubjectFontColor.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.OriginalSubjectBackColor    != jCon.PreDataSet.PresentSubjectBackColor)
			{
				ret = true;
				ModifiedMessage += "上段フォントBackColor:" + jCon.PreDataSet.OriginalSubjectBackColor.ToString() + "->" + jCon.PreDataSet.PresentSubjectBackColor.ToString();
				ModifiedMessage += "\r\n";
			}

			if(jCon.PreDataSet.OriginalBodyFontName != jCon.PreDataSet.PresentBodyFontName)
			{
				ret = true;
				ModifiedMessage += "下段フォント名:" + jCon.PreDataSet.OriginalBodyFontName + "->" + jCon.PreDataSet.PresentBodyFontName;
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.OriginalBodyFontSize     != jCon.PreDataSet.PresentBodyFontSize)
			{
				ret = true;
				ModifiedMessage += "下段フォントサイズ:" + jCon.PreDataSet.OriginalBodyFontSize.ToString() + "->" + jCon.PreDataSet.PresentBodyFontSize.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalBodyFontBold      != jCon.PreDataSet.IsPresentBodyFontBold)
			{
				ret = true;
				ModifiedMessage += "下段フォントFontBold:" + jCon.PreDataSet.IsOriginalBodyFontBold.ToString() + "->" + jCon.PreDataSet.IsPresentBodyFontBold.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalBodyFontItalic    != jCon.PreDataSet.IsPresentBodyFontItalic)
			{
				ret = true;
				ModifiedMessage += "下段フォントFontItalic:" + jCon.PreDataSet.IsOriginalBodyFontItalic.ToString() + "->" + jCon.PreDataSet.IsPresentBodyFontItalic.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalBodyFontStrikeout != jCon.PreDataSet.IsPresentBodyFontStrikeout)
			{
				ret = true;
				ModifiedMessage += "下段フォントFontStrikeout:" + jCon.PreDataSet.IsOriginalBodyFontStrikeout.ToString() + "->" + jCon.PreDataSet.IsPresentBodyFontStrikeout.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalBodyFontUnderline != jCon.PreDataSet.IsPresentBodyFontUnderline)
			{
				ret = true;
				ModifiedMessage += "下段フォントFontUnderline:" + jCon.PreDataSet.IsOriginalBodyFontUnderline.ToString() + "->" + jCon.PreDataSet.IsPresentBodyFontUnderline.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.OriginalBodyFontColor    != jCon.PreDataSet.PresentBodyFontColor)
			{
				ret = true;
				ModifiedMessage += "下段フォントFontColor:" + jCon.PreDataSet.OriginalBodyFontColor.ToString() + "->" + jCon.PreDataSet.PresentBodyFontColor.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.OriginalBodyBackColor    != jCon.PreDataSet.PresentBodyBackColor)
			{
				ret = true;
				ModifiedMessage += "下段フォントBackColor:" + jCon.PreDataSet.OriginalBodyBackColor.ToString() + "->" + jCon.PreDataSet.PresentBodyBackColor.ToString();
				ModifiedMessage += "\r\n";
			}


			// The current record ID is compared only when the caller asks for it, which keeps a
			// plain change of position from counting as a settings change.
			if(isCurrentIdCheck)
			{
				if(jCon.PreDataSet.OriginalCurrentId         != jCon.PreDataSet.PresentCurrentId)
				{
					ret = true;
					ModifiedMessage += "カレントID:" + jCon.PreDataSet.OriginalCurrentId.ToString() + "->" + jCon.PreDataSet.PresentCurrentId.ToString();
					ModifiedMessage += "\r\n";
				}
			}

			if(jCon.PreDataSet.IsOriginalOrikaesi        != jCon.PreDataSet.IsPresentOrikaesi)
			{
				ret = true;
				ModifiedMessage += "折り返し:" + jCon.PreDataSet.IsOriginalOrikaesi.ToString() + "->" + jCon.PreDataSet.IsPresentOrikaesi.ToString();
				ModifiedMessage += "\r\n";
			}

			if(jCon.PreDataSet.IsOriginalSingleTextBox   != jCon.PreDataSet.IsPresentSingleTextBox)
			{
				ret = true;
				ModifiedMessage += "1段:" + jCon.PreDataSet.IsOriginalSingleTextBox.ToString() + "->" + jCon.PreDataSet.IsPresentSingleTextBox.ToString();
				ModifiedMessage += "\r\n";
			}

			// A differing format version alone is enough to make the method return true, the same
			// as any layout or font setting.
			if(jCon.PreDataSet.OriginalFormatVersion     != jCon.PreDataSet.PresentFormatVersion)
			{

				ret = true;
				ModifiedMessage += "フォーマットバージョン:" + jCon.PreDataSet.OriginalFormatVersion.ToString() + "->" + jCon.PreDataSet.PresentFormatVersion.ToString();
				ModifiedMessage += "\r\n";
			}

			if(jCon.PreDataSet.IsOriginalReadOnly        != jCon.PreDataSet.IsPresentReadOnly)
			{
				ret = true;
				ModifiedMessage += "読取PC:" + jCon.PreDataSet.IsOriginalReadOnly.ToString() + "->" + jCon.PreDataSet.IsPresentReadOnly.ToString();
				ModifiedMessage += "\r\n";
			}

			if(jCon.PreDataSet.IsOriginalPdaReadOnly     != jCon.PreDataSet.IsPresentPdaReadOnly)
			{
				ret = true;
				ModifiedMessage += "読取PDA:" + jCon.PreDataSet.IsOriginalPdaReadOnly.ToString() + "->" + jCon.PreDataSet.IsPresentPdaReadOnly.ToString();
				ModifiedMessage += "\r\n";
			}

			if(jCon.PreDataSet.UseOriginalHeaderIndex    != jCon.PreDataSet.UsePresentHeaderIndex)
			{
				ret = true;
				ModifiedMessage += "目次機能を使うPC:" + jCon.PreDataSet.UseOriginalHeaderIndex.ToString() + "->" + jCon.PreDataSet.UsePresentHeaderIndex.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalHeaderIndexSelect != jCon.PreDataSet.IsPresentHeaderIndexSelect)
			{
				ret = true;
				ModifiedMessage += "目次出題する:" + jCon.PreDataSet.IsOriginalHeaderIndexSelect.ToString() + "->" + jCon.PreDataSet.IsPresentHeaderIndexSelect.ToString();
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.IsOriginalKeywordSelect     != jCon.PreDataSet.IsPresentKeywordSelect)
			{
				ret = true;
				ModifiedMessage += "キーワード出題する:" + jCon.PreDataSet.IsOriginalKeywordSelect.ToString() + "->" + jCon.PreDataSet.IsPresentKeywordSelect.ToString();
				ModifiedMessage += "\r\n";
			}
			// The selected header ID and the header and keyword selection strings are compared
			// separately, so changing either the ID or the text is reported on its own line.
			if(jCon.PreDataSet.OriginalSelectedHeaderId     != jCon.PreDataSet.PresentSelectedHeaderId)
			{
				ret = true;
				ModifiedMessage += "現在の目次ID:" + jCon.PreDataSet.OriginalSelectedHeaderId.ToString() + "->" + jCon.PreDataSet.PresentSelectedHeaderId.ToString();
				ModifiedMessage += "\r\n";
			}


			if(jCon.PreDataSet.OriginalSelectedHeaderString     != jCon.PreDataSet.PresentSelectedHeaderString)
			{
				ret = true;
				ModifiedMessage += "出題する目次:" + jCon.PreDataSet.OriginalSelectedHeaderString + "->" + jCon.PreDataSet.PresentSelectedHeaderString;
				ModifiedMessage += "\r\n";
			}
			if(jCon.PreDataSet.OriginalSelectedKeywordString     != jCon.PreDataSet.PresentSelectedKeywordString)
			{
				ret = true;
				ModifiedMessage += "出題するキーワード:" + jCon.PreDataSet.OriginalSelectedKeywordString + "->" + jCon.PreDataSet.PresentSelectedKeywordString;
				ModifiedMessage += "\r\n";
			}



			return ret;
		}



		/// <summary>
		/// 現在のレコードに変更があるか否かを戻します。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static bool HasModified(Container jCon)
		{
			if(jCon.CurRecord.Id == 0)
			{
				string subject;
				string body;

				subject = jCon.CurRecord.PresentSubject;
				subject = subject.Replace("\n", string.Empty);
				subject = subject.Replace("\t", string.Empty);
				subject = subject.Replace(" ", string.Empty);
				subject = subject.Replace("　", string.Empty);
				body = jCon.CurRecord.PresentBody;
				body = body.Replace("\n", string.Empty);
				body = body.Replace("\t", string.Empty);
				body = body.Replace(" ", string.Empty);
				body = body.Replace("　", string.Empty);

				if(!subject.Equals(string.Empty)) return true;
				if(!body.Equals(string.Empty)) return true;
			}
			else
			{
				// For a stored record, the first differing field returns true. The order of these
				// checks only affects how soon a change is found, not the result.
				if(!jCon.CurRecord.PresentSubject.Equals(jCon.CurRecord.OriginalSubject)) return true;
				if(!jCon.CurRecord.PresentBody.Equals(jCon.CurRecord.OriginalBody)) return true;
				if(!jCon.CurRecord.PresentMark.Equals(jCon.CurRecord.OriginalMark))			return true;
				if(!jCon.CurRecord.PresentBinaryDataFileName.Equals(jCon.CurRecord.OriginalBinaryDataFileName))			return true;
				if(!jCon.CurRecord.PresentBinaryDataSubject.Equals(jCon.CurRecord.OriginalBinaryDataSubject))			return true;
				if(!jCon.CurRecord.PresentBinaryData.Equals(jCon.CurRecord.OriginalBinaryData))			return true;
			}

			return false;
		}



		/// <summary>
		/// Validates the file at PreDataSet.FilePath before it is opened and returns string.Empty
		/// when it passes. Otherwise it returns the first failing check's message, the name of an
		/// UnauthorizedAccessException, or rethrows any other exception.
		/// </summary>
		public static string OpenFileError(Container jCon, bool isInsert)
		{
			string ret;
			DataSet ds;
			try
			{
				ret = string.Empty;
				// The comparison ignores case because the third argument is true, so with a
				// configured extension of abc both "x.abc" and "x.ABC" pass. A path with no
				// extension gives "" and fails.
				if(string.Compare(Path.GetExtension(jCon.PreDataSet.FilePath), "." + jCon.IniParameter.APPLICATION_EXTENSION, true) != 0)
				{
					ret = jCon.IniParameter.APPLICATION_EXTENSION + "形式以外は開くことができません。";
					return ret;
				}

				ds = new DataSet();

				try
				{
					// First tries the project's own reader with the configured password. If that
					// throws for any reason, the file is read as plain XML into the empty DataSet
					// created above, and an exception from that fallback reaches the outer catch.
					ds = JDataSet.ReadXml(jCon, jCon.PreDataSet.FilePath, jCon.IniParameter.ENCODE_PASSWORD);
				}
				catch
				{
					ds.ReadXml(jCon.PreDataSet.FilePath);
				}

				// A file that parses as XML but whose DataSet name differs from the configured one
				// is rejected here, before its contents are checked any further.
				if(!(ds.DataSetName == jCon.IniParameter.DATASET_NAME))
				{
					ret = "形式が間違っています。開くことができません。";
					ds = null;

					return ret;
				}

				// HasErrors reflects row errors recorded in the loaded DataSet, not parse
				// failures, which surface as exceptions instead.
				if(ds.HasErrors)
				{
					ret = "データエラーがあります。開くことができません。";
					ds = null;

					return ret;
				}

				// The record count is checked on the freshly read dataset, not on the container's
				// current one. Its message, or empty, is the final result either way.
				ret = RecordCountError(ds, jCon);
				ds = null;

				if(!ret.Equals(string.Empty))
				{
					return ret;
				}

				return ret;
			}
			catch(Exception e)
			{

				// Access-denied failures are turned into a return value carrying the exception
				// type's full name, so callers see that name where they expect a message. Every
				// other exception propagates.
				if(e.GetType().FullName.Equals("System.UnauthorizedAccessException"))
				{
					return e.GetType().FullName;
				}
				else
				{
					throw e;
				}				

			}
		}
		/// <summary>
		/// データ更新時の新規チェック項目です。
		/// エラーがある場合は、エラー項目の名称を戻します。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static string InsertRecordError(Container jCon)
		{
			// The checks run in this order: the record limit on the current dataset, then the file
			// size with insert wording, then the update checks. The first non-empty message wins.
			string ret = string.Empty;
			ret = RecordCountError(jCon.PreDataSet.CurrentDataSet, jCon);
			if(!ret.Equals(string.Empty)) return ret;
			ret = FileSizeError(jCon, true);
			if(!ret.Equals(string.Empty)) return ret;
			
			ret = UpdateRecordError(jCon);
			return ret;
		}

		/// <summary>
		/// データ更新時の新規チェック項目です。
		/// エラーがある場合は、エラー項目の名称を戻します。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static string UpdateRecordError(Container jCon)
		{
			string ret = string.Empty;
			// The file size is checked with update wording, so a file at or over the limit blocks
			// updates as well as inserts.
			ret = FileSizeError(jCon, false);
			if(!ret.Equals(string.Empty)) return ret;

			ret = RecordStringCheck(jCon);
			if(!ret.Equals(string.Empty))
			{
				// The offending string is wrapped into the message, so a forbidden entry X yields
				// "文字[ X ]は使用できません。".
				ret = "文字[ " + ret + " ]は使用できません。";
			}

			return ret;
		}

		/// <summary>
		/// ファイル読み込み時のレコード数オーバーチェック項目です。
		/// エラーがある場合は、エラー項目の名称を戻します。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static string RecordCountError(Container jCon)
		{
			string ret = string.Empty;
			if(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME].Rows.Count < 0)
			{
				return ret;
			}

			// Reaching the limit exactly already blocks an insert, because one more row would
			// exceed it. With Max_Records 100, 99 rows gives empty, 100 gives the "reached"
			// message, and 101 lets the second check overwrite it with the "exceeded" message.
			if(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows.Count == jCon.IniParameter.Max_Records)
			{
				ret = "レコード数が制限 (" + jCon.IniParameter.Max_Records.ToString() + " 件) に達しました。新規追加できません。";
			}

			if(jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME].Rows.Count > jCon.IniParameter.Max_Records)
			{
				ret = "レコード数が制限 (" + jCon.IniParameter.Max_Records.ToString() + " 件) を越えています。新規追加できません。";
			}

			return ret;
		}

		/// <summary>
		/// ファイル読み込み時のレコード数オーバーチェック項目です。
		/// エラーがある場合は、エラー項目の名称を戻します。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		public static string RecordCountError(DataSet ds, Container jCon)
		{
			string ret = string.Empty;
			// Tables.IndexOf returns -1 for a missing table, so a dataset without the index table
			// passes with no record count check at all.
			if(!(ds.Tables.IndexOf(jCon.IniParameter.INDEX_DATATABLE_NAME) >= 0))
			{
				return ret;
			}

			// The limits work as in the overload above: equal to the maximum means reached, and
			// above it means exceeded, with the later message overwriting the earlier one.
			if(ds.Tables[jCon.IniParameter.DATATABLE_NAME].Rows.Count == jCon.IniParameter.Max_Records)
			{
				ret = "レコード数が制限 (" + jCon.IniParameter.Max_Records.ToString() + " 件) に達しました。新規追加できません。";
			}

			if(ds.Tables[jCon.IniParameter.DATATABLE_NAME].Rows.Count > jCon.IniParameter.Max_Records)
			{
				ret = "レコード数が制限 (" + jCon.IniParameter.Max_Records.ToString() + " 件) を越えています。新規追加できません。";
			}

			return ret;
		}

		/// <summary>
		/// ファイルサイズオーバーチェック項目です。
		/// エラーがある場合は、エラー項目の名称を戻します。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		protected static string FileSizeError(Container jCon, bool isInsert)
		{
			string ret = string.Empty;
			FileInfo fi;
			// An empty path means no file is associated yet, so there is no size to check.
			if(jCon.PreDataSet.FilePath.Equals(string.Empty)) return ret;

			// The size measured is that of the file on disk as last saved, not the size of the
			// in-memory data. FileInfo.Length throws FileNotFoundException if the file no longer
			// exists.
			fi = new FileInfo(jCon.PreDataSet.FilePath);

			// With MAX_FILESIZE 1000, a 1000-byte file gives the "reached" message, a 1001-byte
			// file is overwritten with the "exceeded" message, and 999 bytes gives empty.
			if(fi.Length == jCon.IniParameter.MAX_FILESIZE)
			{
				ret = "ファイルサイズが制限 " + jCon.IniParameter.MAX_FILESIZE.ToString() + " byte) に達しました。";
			}

			if(fi.Length > jCon.IniParameter.MAX_FILESIZE)
			{
				ret = "ファイルサイズが制限 " + jCon.IniParameter.MAX_FILESIZE.ToString() + " byte) を越えています。";
			}

			// The suffix is added only when a limit message exists, so that callers can tell an
			// insert refusal from an update refusal.
			if(!ret.Equals(string.Empty))
			{
				if(isInsert)
				{
					ret += "レコードの新規追加はできません。";
				}
				else
				{
					ret += "レコードの更新はできません。";
				}
			}
			return ret;
		}



		/// <summary>
		/// 禁止文字列チェック項目です。
		/// エラーがある場合は、エラー項目の名称を戻します。
		/// </summary>
		/// <param name="jCon"></param>
		/// <returns></returns>
		protected static string RecordStringCheck(Container jCon)
		{
			string ret = string.Empty;
			// The subject is checked before the body, so a forbidden string in the subject is
			// reported even when the body also contains one.
			ret = KinsiMojiCheck(jCon.IniParameter.kinsiMoji, jCon.CurRecord.PresentSubject);

			if(ret != string.Empty) return ret;

			ret = KinsiMojiCheck(jCon.IniParameter.kinsiMoji, jCon.CurRecord.PresentBody);

			if(ret != string.Empty) return ret;

			return ret;
		}




		/// <summary>
		/// 禁止文字チェック
		/// 指定文字が存在すれば文字を戻す
		/// 存在しなければstring.Empty を戻す
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		protected static string KinsiMojiCheck(ArrayList kinsimoji, string request)
		{
			string ret = string.Empty;
			// An empty text has nothing to search and returns at once. A null text is not equal to
			// string.Empty, so it reaches IndexOf, which throws a NullReferenceException.
			if(request == string.Empty) return ret;

			// Each list entry is cast to string, so a non-string entry throws
			// InvalidCastException. The loop does not stop at a match, so the last matching entry
			// in list order is returned: with the list ["A","B"], the text "xBA" gives "B".
			// IndexOf here uses culture-sensitive comparison.
			foreach(object work in kinsimoji)
			{
				if(request.IndexOf((string)work) >= 0)
				{
					ret = (string)work;
				}
			}

			return ret;
		}


		#endregion
	}
}
