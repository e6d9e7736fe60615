/*
 * Loads a report layout from disk, or builds an empty report with header, detail and footer bands,
 * binds it to data read over ODBC, and then previews, prints, exports or opens it in a designer
 * dialog depending on a mode code. LaunchEditor drives the whole flow. When the first layout load
 * throws, RestoreLayoutRemovingObsoleteOptions rewrites the file in place and a second load is
 * tried. Export modes write a file next to the layout, named by swapping the layout's extension.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ReportEditorPlugin
{
	public class ReportEditorPluginEntry
	{
		/// <summary>
		/// Mode codes for LaunchEditor; nCreateMode, nEditMode and any value not listed here all
		/// reach the designer branch of the switch.
		/// </summary>
		public const int nCreateMode = -1;
		public const int nEditMode = 0;
		public const int nPreviewMode = 1;
		public const int nExportToPdf = 2;
		public const int nExportToHtml = 3;
		public const int nExportToTxt = 4;
		public const int nExportToCsv = 5;
		public const int nExportToXls = 6;
		public const int nExportToMht = 7;
		public const int nExportToRtf = 8;
		public const int nExportToImage = 9;
		public const int nPrintMode = 10;

		/// <summary>
		/// The bounds arguments are used only by the designer branch, and PrinterName only by print
		/// mode; Table names both the filled DataTable and the report's DataMember.
		/// </summary>
		public static void LaunchEditor(
			string ReportFileName, string OdbcConnectionString,
			string Query, string Table, string PrinterName,
			int nLeft, int nTop, int nWidth, int nHeight,int nMode)
		{
			Cursor currCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			DevExpress.XtraReports.UI.XtraReport reportTemp = new DevExpress.XtraReports.UI.XtraReport();

			// Initial file:
			if (File.Exists(ReportFileName))
			{
				bool fileWasRestored = false;
				// disposeReport doubles as a "layout could not be loaded" flag: it is set when the
				// first load throws and cleared only if the file was rewritten and the second load
				// succeeds; otherwise the report is disposed and the method returns at the check
				// below without showing anything.
				bool disposeReport = false;

				try
				{
					reportTemp.LoadLayout(ReportFileName);
				}
				catch (Exception ex)
				{
					 //Restore the file - obsolete options were saved in Devexpress version 9.1.
					disposeReport = true;
					// A false result means the file held no obsolete options to strip, so the
					// original load error is shown instead.
					fileWasRestored = RestoreLayoutRemovingObsoleteOptions(ReportFileName);
					if (!fileWasRestored)
						MessageBox.Show(ex.Message);
				}

				try
				{
					if (fileWasRestored)
					{
						reportTemp.LoadLayout(ReportFileName);
						disposeReport = false;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				finally
				{
					// Disposes report only if the layout could not be loaded.
					if (disposeReport) reportTemp.Dispose();
				}

				if (disposeReport) return;
			}
			else // Create empty report
			{
				// Missing file: the new report gets a 30-high page header, a 100-high detail band
				// and a 30-high page footer.
				DevExpress.XtraReports.UI.PageHeaderBand titleBand = new DevExpress.XtraReports.UI.PageHeaderBand();
				if (titleBand != null)
				{
					titleBand.Height = 30;
					reportTemp.Bands.Add(titleBand);
				}

				DevExpress.XtraReports.UI.DetailBand detailBand = new DevExpress.XtraReports.UI.DetailBand();
				if (detailBand != null)
				{
					detailBand.Height = 100;
					reportTemp.Bands.Add(detailBand);
				}
				
				DevExpress.XtraReports.UI.PageFooterBand footerBand = new DevExpress.XtraReports.UI.PageFooterBand();
				if (footerBand != null)
				{
					footerBand.Height = 30;
					reportTemp.Bands.Add(footerBand);
				}
			}

			// Data:
			try
			{
				// Any data failure only shows a message; execution continues and the report is
				// shown or exported without data. Fill opens and closes the connection itself, so
				// it is never opened explicitly.
				OdbcConnection myOdbcConnection = new OdbcConnection(OdbcConnectionString);

				// Open data adapter given the query:
				OdbcDataAdapter da = new OdbcDataAdapter( Query, myOdbcConnection );

				// Create and Fill the DataSet
				DataSet dataSet = new DataSet();
				
				reportTemp.DataAdapter = da;

				// With an empty Table, Fill uses the default table name "Table", while DataMember
				// is set to the empty string.
				if (Table != "")
				{
					da.Fill(dataSet,Table); // Allows to import a specfic DataTable
				}
				else
				{
					da.Fill(dataSet);
				}
				

				reportTemp.DataSource = dataSet;
				reportTemp.DataMember = Table;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			switch (nMode)
			{
                case nPreviewMode:
					reportTemp.ShowPreviewDialog();
					break;
				case nPrintMode:
					if (PrinterName != "")
					{
						reportTemp.PrinterName = PrinterName;
					}
					reportTemp.Print();
					break;

                case nExportToPdf: // PDF
                    // The output path keeps everything before the last "repx" and appends the new
                    // extension, e.g. "C:\r\sales.repx" becomes "C:\r\sales.pdf" and "a.repx.bak"
                    // becomes "a.pdf"; a name without "repx" exports nothing and just breaks out.
                    int nFileTypePdf = ReportFileName.LastIndexOf("repx");
                    if (nFileTypePdf > -1)
                    {
                        reportTemp.ExportToPdf(ReportFileName.Substring(0, nFileTypePdf) + "pdf");
                        return;
                    }
                    break;
                case nExportToHtml: // HTML
                    int nFileTypeHtml = ReportFileName.LastIndexOf("repx");
                    if (nFileTypeHtml > -1)
                    {
                        reportTemp.ExportToHtml(ReportFileName.Substring(0, nFileTypeHtml) + "html");
                        return;
                    }
                    break;
                case nExportToTxt: // Text
                    int nFileTypeTxt = ReportFileName.LastIndexOf("repx");
                    if (nFileTypeTxt > -1)
                    {
                        reportTemp.ExportToText(ReportFileName.Substring(0, nFileTypeTxt) + "txt");
                        return;
                    }
                    break;
                case nExportToCsv: // CSV:
                    // CSV is written as UTF-16 with the current culture's list separator, so
                    // cultures whose list separator is ";" get semicolon-separated output.
                    DevExpress.XtraPrinting.CsvExportOptions csvExportOptions = reportTemp.ExportOptions.Csv;
                    csvExportOptions.Encoding = System.Text.Encoding.Unicode;
                    csvExportOptions.Separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToString();
                    int nFileTypeCsv = ReportFileName.LastIndexOf("repx");
                    if (nFileTypeCsv > -1)
                    {
                        reportTemp.ExportToCsv(ReportFileName.Substring(0, nFileTypeCsv) + "csv", csvExportOptions);
                        return;
                    }
                    break;
                case nExportToXls: // XLS
                    int nFileTypeXls = ReportFileName.LastIndexOf("repx");
                    if (nFileTypeXls > -1)
                    {
                        reportTemp.ExportToXls(ReportFileName.Substring(0, nFileTypeXls) + "xls");
                        return;
                    }
                    break;
                case nExportToMht: // MHT (MTHML)
                    int nFileTypeMht = ReportFileName.LastIndexOf("repx");
                    if (nFileTypeMht > -1)
                    {
                        reportTemp.ExportToMht(ReportFileName.Substring(0, nFileTypeMht) + "mht");
                        return;
                    }
                    break;
                case nExportToRtf: // RTF
                    int nFileTypeRtf = ReportFileName.LastIndexOf("repx");
                    if (nFileTypeRtf > -1)
                    {
                        reportTemp.ExportToRtf(ReportFileName.Substring(0, nFileTypeRtf) + "rtf");
                        return;
                    }
                    break;
                case nExportToImage: // Image
                    int nFileTypeImg = ReportFileName.LastIndexOf("repx");
                    if (nFileTypeImg > -1)
                    {
                        // Image export always produces a single JPEG file with a ".jpg" extension.
                        reportTemp.ExportToImage(ReportFileName.Substring(0, nFileTypeImg) + "jpg",System.Drawing.Imaging.ImageFormat.Jpeg);
                        return;
                    }
                    break;
				
				default: // open in editor (create of edit)
					CustomDesignForm customDesigner=new CustomDesignForm();
				
					try
					{
						// Only edit mode with an existing file reopens the layout from disk, so
						// the data-bound reportTemp is not handed to the designer; every other
						// case opens reportTemp and presets FileName so a plain save targets
						// ReportFileName.
						if (File.Exists(ReportFileName) && nMode == nEditMode) // Edit
							customDesigner.OpenReport(ReportFileName);  
						else // default - create:
						{
							// open the report in the designer:
							customDesigner.OpenReport(reportTemp);
							
							customDesigner.FileName = ReportFileName;
						}

						customDesigner.SetDesktopBounds(nLeft,nTop,nWidth,nHeight);
						customDesigner.ShowDialog();
						
						// If the user saved under another name (compared case-insensitively) and
						// that file exists, it is copied over ReportFileName, overwriting it. The
						// finally block disposes both objects again, which the standard Dispose
						// pattern tolerates.
						if (String.Compare(customDesigner.FileName, ReportFileName, true) != 0 && File.Exists(customDesigner.FileName))
						{
							string sCopyFromFileName = customDesigner.FileName;
							
							customDesigner.Dispose(); // Dispose before copying updated file into ReportFileName
							reportTemp.Dispose();
							
							File.Copy(sCopyFromFileName,ReportFileName,true);
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
					finally
					{
						customDesigner.Dispose();
						reportTemp.Dispose();
						// The wait cursor set at the start is restored here, on the designer path.
						Cursor.Current = currCursor;
					}
					break;
			}
		}

		/// <summary>
		/// Returns true only when the file contains "OverlappingOptions" and has been rewritten
		/// without those lines; an empty file or one without that text is left untouched and yields
		/// false.
		/// </summary>
		private static bool RestoreLayoutRemovingObsoleteOptions(string ReportFileName)
		{
			bool fileWasRestored = false;

			if (File.Exists(ReportFileName))
			{
					string Layout = File.ReadAllText(ReportFileName);
			
					if(!String.IsNullOrEmpty(Layout))
					{
						if(Layout.Contains("OverlappingOptions"))
						{
							// Holds the first space-delimited token of each trimmed removed line;
							// any later line containing one of these tokens is dropped as well.
							// Lines already written before a token is collected are kept.
							ArrayList listOfPropertiesToRemove = new ArrayList();
				
							// copies lines, except those containing "OverlappingOptions" + 
							// all other lines containing a given string, like "<style[TAB]Name="" 
							using(StringWriter swr=new StringWriter())
							{
								using(StringReader srd=new StringReader(Layout))
								{
									string aLine;
									while((aLine=srd.ReadLine()) != null)
									{
										if (!aLine.Contains("OverlappingOptions"))
										// if aLine contains "Name=" + ("OverlappingOptions" is found in this NAme)
										// = the property "Name" must be removed
										{
											bool lineFeatureFound = false;
											foreach (string featureFound in listOfPropertiesToRemove)
												if (aLine.Contains(featureFound))
												{
													lineFeatureFound = true;
													break;
												}
												
											if (lineFeatureFound == false)
											 // In this layout must be also removed "OverlappingOptionsTypeName=XYZStyle" line
											{
												if (!aLine.Contains("OverlappingOptionsTypeName")) // if this line not found...
													swr.WriteLine(aLine);
											}
										}
										else
											listOfPropertiesToRemove.Add(aLine.Trim().Split( new Char [] {' '} )[0]); // "<style Name=" is removed as well
									}
								}
								// WriteLine appends Environment.NewLine, so the rewritten layout
								// uses that line ending throughout, whatever the file had before.
								Layout = swr.ToString();
							}
							fileWasRestored = true;
						}

						// Overwrites the original file so the caller's second LoadLayout reads the
						// filtered layout.
						if (fileWasRestored)
							// copy back modified layout (i.e. remove obsolete options) 
							File.WriteAllText(ReportFileName, Layout);
					}
				}
			
			return fileWasRestored;
		}
	}
}
