/*
 * Builds gross-profit and work-in-progress spreadsheets in a new Excel instance through Office
 * interop, filled with jobcard, job, stock and payment records read through the cache's database
 * connection. The Show button zeroes the shared totals and then runs one of two paths over
 * jobcards completed in the From/To range: a detailed path with a block per jobcard and a row per
 * job (createReport, printHeadings, printBody), or a summary path with one row per jobcard
 * (createReport2, printHeadings2, printBody2). Each heading method returns the sheet row it
 * stopped on, and each body method takes that row and returns its own last row, so one row counter
 * is passed along in order. The body methods add each jobcard's figures into the class-level Final
 * totals, which the report method writes into a TOTALS block after the loop. The second Show
 * button builds a separate work-in-progress sheet for a single date using SUM formulas.
 */
using RaldeVik;
using RaldeVik.Cache;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using RaldeVik.Properties;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace RaldeVik.Reports
{
	public class GrossProfit : Form
	{
		/// <summary>
		/// Zeroed with the decimal totals on each Show click; no other code shown here reads or
		/// writes these four doubles.
		/// </summary>
		private double totalOutstanding;

		private double toatlProfit;

		private double totalProfitThisMonth;

		private double totalDeductions;

		/// <summary>
		/// Totals for one report run across all jobcards. printBody and printBody2 add each
		/// jobcard's figures here, and createReport and createReport2 write them into the TOTALS
		/// row. They are fields, so they keep their values between clicks; button1_Click zeroes
		/// them first, or a second report would add on top of the first.
		/// </summary>
		private decimal FinaltotalRandsBrick;

		private decimal FinaltotalRandsWastage;

		private decimal Finaltotalcontruction;

		private decimal Finaltotalfunds;

		private decimal Finaltotallabour;

		private decimal Finaltotalcartage;

		private decimal Finaltotalcomm;

		private decimal Finaltotaloverride;

		private decimal Finaltotalprofit;

		/// <summary>
		/// Only the summary path adds to this total; it fills the RANDS EXTRA column of the summary
		/// TOTALS row.
		/// </summary>
		private decimal FinalTotalRandsExtra;

		private System.ComponentModel.IContainer components;

		private Button button1;

		private Button button2;

		private DateTimePicker dateTimePicker1;

		private DateTimePicker dateTimePicker2;

		private Label label1;

		private Label label2;

		/// <summary>
		/// Picks the detailed report when checked. InitializeComponent hides it and a CheckBox
		/// starts unchecked, so the summary report is the one the form produces unless Checked is
		/// set elsewhere.
		/// </summary>
		private CheckBox cbShowDetails;

		private Label label3;

		private Label label4;

		/// <summary>
		/// The single date used by the work-in-progress sheet, separate from the From/To range.
		/// </summary>
		private DateTimePicker dateTimePicker4;

		private Button button3;

		public GrossProfit()
		{
			InitializeComponent();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// The reset must happen before either report runs, because both report paths only add
			// to these fields.
			totalOutstanding = 0.0;
			toatlProfit = 0.0;
			totalProfitThisMonth = 0.0;
			totalDeductions = 0.0;
			FinaltotalRandsBrick = default(decimal);
			FinaltotalRandsWastage = default(decimal);
			Finaltotalcontruction = default(decimal);
			Finaltotalfunds = default(decimal);
			Finaltotallabour = default(decimal);
			Finaltotalcartage = default(decimal);
			Finaltotalcomm = default(decimal);
			Finaltotaloverride = default(decimal);
			Finaltotalprofit = default(decimal);
			FinalTotalRandsExtra = default(decimal);
			// Checked gives one block per jobcard with a row per job; unchecked gives one row per
			// jobcard.
			if (cbShowDetails.Checked)
			{
				createReport();
			}
			else
			{
				createReport2();
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Detailed report: one block per jobcard from printBody, then a TOTALS band, gross
		/// turnover, VAT and gross profit lines. Excel is shown to the user at the end, not saved.
		/// </summary>
		public void createReport()
		{
			Excel.Application excel = new Excel.ApplicationClass();
			Excel._Worksheet excelSheet = (Excel._Worksheet)((Excel._Workbook)excel.Workbooks.Add(Type.Missing)).ActiveSheet;
			// Page setup errors are swallowed so the report is still built when Excel refuses
			// these settings.
			try
			{
				excelSheet.PageSetup.Zoom = false;
				excelSheet.PageSetup.FitToPagesWide = 1;
				excelSheet.PageSetup.FitToPagesTall = 20;
			}
			catch (Exception)
			{
			}
			int row = 1;
			// printHeadings starts from row 1 and returns 7, so the first jobcard block starts
			// below the heading box.
			row = printHeadings(excelSheet, row);
			// Both dates are formatted yyyy-MM-dd, so the range includes both the From and To
			// dates; deleted jobcards are left out.
			string condition = "WHERE completion_date >= '" + dateTimePicker1.Value.ToString("yyyy-MM-dd") + "' AND completion_date <= '" + dateTimePicker2.Value.ToString("yyyy-MM-dd") + "' AND deleted = 'no'";
			ArrayList jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), condition);
			foreach (Jobcard jcard in jobcards)
			{
				// Jobs belong to a jobcard through their `order` column, which holds the jobcard
				// id.
				ArrayList jobs = RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE deleted ='no' AND `order` = " + jcard.id);
				row = printBody(excelSheet, row, jobs, jcard);
			}
			// Two increments leave a blank row between the last RUBBLE FU line and the TOTALS
			// band.
			row++;
			row++;
			// Band styling covers columns A to K, the same eleven columns that printBody uses.
			Excel.Range range = excelSheet.get_Range(excelSheet.Cells[row, 1], excelSheet.Cells[row, 11]);
			range.Font.Bold = true;
			range.Font.Bold = true;
			range.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
			range.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
			range.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
			excelSheet.Cells[row, 1] = "TOTALS";
			excelSheet.Cells[row, 3] = "RANDS BRICK";
			excelSheet.Cells[row, 4] = "RANDS WASTAGE";
			excelSheet.Cells[row, 5] = "CONSTRUCTION";
			excelSheet.Cells[row, 6] = "FUNDS";
			excelSheet.Cells[row, 7] = "LABOUR";
			excelSheet.Cells[row, 8] = "CARTAGE";
			excelSheet.Cells[row, 9] = "COMM";
			excelSheet.Cells[row, 10] = "OVERRIDE";
			excelSheet.Cells[row, 11] = "PROFIT";
			row++;
			excelSheet.Cells[row, 3] = FinaltotalRandsBrick;
			excelSheet.Cells[row, 4] = FinaltotalRandsWastage;
			excelSheet.Cells[row, 5] = Finaltotalcontruction;
			excelSheet.Cells[row, 6] = Finaltotalfunds;
			excelSheet.Cells[row, 7] = Finaltotallabour;
			excelSheet.Cells[row, 8] = Finaltotalcartage;
			excelSheet.Cells[row, 9] = Finaltotalcomm;
			excelSheet.Cells[row, 10] = Finaltotaloverride;
			excelSheet.Cells[row, 11] = Finaltotalprofit;
			row++;
			// Gross turnover adds every total in the row except wastage. Example: brick 1000,
			// construction 500, profit 200 and the rest zero give 1700.
			decimal grossTurnover = Finaltotalcartage + Finaltotalcomm + Finaltotalcontruction + Finaltotalfunds + Finaltotallabour + Finaltotaloverride + Finaltotalprofit + FinaltotalRandsBrick;
			excelSheet.Cells[row, 1] = "GROSS TURNOVER: " + grossTurnover;
			row++;
			// returnVAT is used as a percentage: turnover is divided by 100 and multiplied by the
			// rate. Example: 1700 at a rate of 10 gives 17 * 10 = 170, then rounded to two places
			// for display.
			decimal totalVat = (Finaltotalcartage + Finaltotalcomm + Finaltotalcontruction + Finaltotalfunds + Finaltotallabour + Finaltotaloverride + Finaltotalprofit + FinaltotalRandsBrick) / new decimal(100);
			totalVat *= Convert.ToDecimal(RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(null));
			excelSheet.Cells[row, 1] = "TOTAL VAT: " + Math.Round(totalVat, 2);
			row++;
			excelSheet.Cells[row, 1] = "GROSS PROFIT: " + Finaltotalprofit;
			// The workbook is handed to the user in a visible Excel window instead of being saved
			// or closed here.
			excel.Visible = true;
			excel.UserControl = true;
			try
			{
				new Bitmap(Resources.Logo);
				// The logo is added only when Logo.jpg exists under FileLocations plus
				// subDirectory; any error in this block is swallowed so the report is still shown.
				if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
				{
					// Inserted as an embedded picture rather than a link, 60 by 60 points, placed
					// 5 points from the top-left corner.
					excelSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
				}
			}
			catch
			{
			}
			// The range reaches column 100, so every used column is autofitted after all rows are
			// in place.
			excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[100, 100]).EntireColumn.AutoFit();
		}

		/// <summary>
		/// Writes the heading box and the underlined column-heading row, and returns that row's
		/// index. Starting at 1: the title row is 2, the franchise name row is 3, the date row is
		/// 4, the border covers A1:K5, and the returned row is 7.
		/// </summary>
		private int printHeadings(Excel._Worksheet oSheet, int row)
		{
			row++;
			int col = 1;
			// The title is merged across E to K so it centres over the data columns.
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).MergeCells = true;
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
			oSheet.Cells[row, 5] = "Gross Profit";
			row++;
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).MergeCells = true;
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).Font.Italic = true;
			oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
			row++;
			oSheet.Cells[row, 7] = "Date: ";
			oSheet.Cells[row, 8] = DateTime.Today.ToShortDateString();
			row++;
			// Border and bold cover A1 down to the row after the date, which frames the whole
			// heading box.
			Excel.Range range = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 11]);
			range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
			range.Font.Bold = true;
			// Two increments skip row 6 and land on row 7, the row returned to the caller.
			row++;
			row++;
			Excel.Range range2 = oSheet.get_Range(oSheet.Cells[row, col], oSheet.Cells[row, 11]);
			range2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
			// The two corners only pick the column span A to K; autofitting whole columns does not
			// depend on row order.
			oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 11]).EntireColumn.AutoFit();
			range2.Font.Bold = true;
			range2.Select();
			range2.HorizontalAlignment = Excel.Constants.xlLeft;
			range2.Borders.Weight = 2;
			range2.Borders.LineStyle = Excel.Constants.xlSolid;
			range2.Cells.EntireColumn.AutoFit();
			return row;
		}

		/// <summary>
		/// Writes one jobcard block: a coloured heading row with the client name, one row per job,
		/// a totals row, a percentage row, and a five-line summary (TOTAL, SALE PRICE, OVERQUOTE,
		/// PROFIT DIFF, RUBBLE FU). It adds the jobcard's figures to the Final totals and returns
		/// the RUBBLE FU row.
		/// </summary>
		private int printBody(Excel._Worksheet oSheet, int row, ArrayList jobs, object card)
		{
			// Per-jobcard sums. The totals row uses brick through cartage from these, but takes
			// commission and profit from the jobcard's own total_com and profit fields.
			decimal randsBrick = default(decimal);
			decimal randsWastage = default(decimal);
			decimal construction = default(decimal);
			decimal funds = default(decimal);
			decimal labour = default(decimal);
			decimal cartage = default(decimal);
			decimal commission = default(decimal);
			decimal overrideTotal = default(decimal);
			decimal profit = default(decimal);
			Jobcard jobcard = (Jobcard)card;
			// Two increments leave a blank row above the heading. After printHeadings returns 7,
			// the first heading lands on row 9.
			row++;
			row++;
			Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 11]);
			range.Font.Bold = true;
			range.Font.Bold = true;
			range.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
			range.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
			range.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
			oSheet.Cells[row, 1] = jobcard.title + " " + jobcard.surname + ", " + jobcard.first_names;
			oSheet.Cells[row, 2] = "STOCK CODE";
			oSheet.Cells[row, 3] = "RANDS BRICK";
			oSheet.Cells[row, 4] = "RANDS WASTAGE";
			oSheet.Cells[row, 5] = "CONSTRUCTION";
			oSheet.Cells[row, 6] = "FUNDS";
			oSheet.Cells[row, 7] = "LABOUR";
			oSheet.Cells[row, 8] = "CARTAGE";
			oSheet.Cells[row, 9] = "COMM";
			oSheet.Cells[row, 10] = "OVERRIDE";
			oSheet.Cells[row, 11] = "PROFIT";
			row++;
			// profitCheck rebuilds the jobcard's profit from its jobs so PROFIT DIFF can show the
			// gap. total is the job-by-job sum shown as TOTAL.
			double profitCheck = 0.0;
			double total = 0.0;
			double followUpTotal = 0.0;
			double rubbleFollowUp = 0.0;
			foreach (Jobs job in jobs)
			{
				// The jobs were selected by `order` equal to this jobcard's id, so this reads back
				// the same jobcard to pass to returnVAT. Taking [0] of an empty result throws, and
				// that exception leaves the report.
				Jobcard orderCard = (Jobcard)RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + job.order)[0];
				// Rubble follow-up values rubble that was ordered beyond the quantity on stock
				// rows still marked as not removed, at a VAT-inclusive unit price. Example: price
				// 900, cartage 100, quantity 10 give a unit of 100; at a rate of 10 the unit VAT
				// is 10.00, making 110; rubble_order 12 leaves 2 short, adding 220.
				ArrayList rubbleStock = RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = " + job.id + " AND is_rubble = 1");
				if (rubbleStock.Count > 0)
				{
					foreach (Order_Stock item in rubbleStock)
					{
						if (item.remove_from_stock_to_order == 0 && item.rubble_order - item.quantity > 0.0)
						{
							// Double arithmetic: a zero quantity gives an infinite or NaN unit
							// price, not an exception.
							double unitPrice = (item.cartage + item.price) / item.quantity;
							double unitVat = (item.cartage + item.price) / item.quantity / 100.0 * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(orderCard);
							// VAT per unit is rounded to cents away from zero before it is
							// multiplied by the quantity, so 0.125 becomes 0.13.
							unitVat = (double)Math.Round((decimal)unitVat, 2, MidpointRounding.AwayFromZero);
							unitPrice += unitVat;
							rubbleFollowUp += unitPrice * (item.rubble_order - item.quantity);
						}
					}
				}
				double jobCommission = 0.0;
				double jobProfit = 0.0;
				double jobFollowUp = 0.0;
				double brick = 0.0;
				double jobCartage = 0.0;
				// Any failure while reading stock is swallowed, and this job then shows zero brick
				// and zero cartage.
				try
				{
					ArrayList stock = RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = " + job.id);
					if (stock.Count > 0)
					{
						// Only the first stock row of the job is looked at here; printBody2 loops
						// over all of them.
						Order_Stock order_Stock = (Order_Stock)stock[0];
						if (order_Stock.remove_from_stock_to_order == 0)
						{
							bool countsBrick = true;
							// The job_id test matches any row returned by the job_id query, so a
							// follow-up job (fu == 1) adds no brick value. Its cartage is still
							// taken below.
							if (job.fu == 1 && order_Stock.job_id == job.id)
							{
								countsBrick = false;
							}
							if (countsBrick)
							{
								if (order_Stock.is_rubble == 0)
								{
									// Non-rubble stock counts only when its price differs from the
									// job's rands_profit.
									if (order_Stock.price != job.rands_profit)
									{
										brick += order_Stock.price;
									}
								}
								else
								{
									// Rubble counts in full when more was ordered than the
									// quantity. Otherwise the unused part is taken off at unit
									// price. Example: price 1000, quantity 10, rubble_order 6 give
									// 1000 - 100 * 4 = 600.
									double rubble_order = order_Stock.rubble_order;
									if (rubble_order - order_Stock.quantity > 0.0)
									{
										brick += order_Stock.price;
									}
									else
									{
										brick += order_Stock.price - order_Stock.price / order_Stock.quantity * (order_Stock.quantity - rubble_order);
									}
								}
							}
							// Cartage comes from the stock row whether or not brick was counted,
							// but only when the row is not marked removed.
							jobCartage = order_Stock.cartage;
						}
					}
				}
				catch
				{
				}
				// Follow-up rows get an " FU" suffix after the region prefix and order number.
				// Each follow-up job adds the jobcard's total_fu again.
				if (job.fu == 1)
				{
					followUpTotal += jobcard.total_fu;
					jobFollowUp += jobcard.total_fu;
					oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + job.order + " FU";
				}
				else
				{
					oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + job.order;
				}
				oSheet.Cells[row, 2] = job.stock_code;
				oSheet.Cells[row, 3] = brick;
				oSheet.Cells[row, 4] = job.rands_wastage_amount_in_rands;
				oSheet.Cells[row, 5] = job.rands_construction;
				oSheet.Cells[row, 6] = job.rands_funds;
				oSheet.Cells[row, 7] = job.rands_labour;
				oSheet.Cells[row, 8] = jobCartage;
				// The per-job double values are converted to decimal as they are added, so the
				// totals row and the Final totals use decimal sums.
				randsBrick += (decimal)brick;
				randsWastage += (decimal)job.rands_wastage_amount_in_rands;
				construction += (decimal)job.rands_construction;
				funds += (decimal)job.rands_funds;
				labour += (decimal)job.rands_labour;
				cartage += (decimal)jobCartage;
				// A non-zero actual figure wins over the planned rands figure. Commission,
				// override and profit below all use the same rule.
				if (job.actual_comm != 0.0)
				{
					oSheet.Cells[row, 9] = job.actual_comm;
					jobCommission += job.actual_comm;
					commission += (decimal)job.actual_comm;
				}
				else
				{
					oSheet.Cells[row, 9] = job.rands_commission;
					jobCommission += job.rands_commission;
					commission += (decimal)job.rands_commission;
				}
				if (job.actual_override != 0.0)
				{
					overrideTotal += (decimal)job.actual_override;
					oSheet.Cells[row, 10] = job.actual_override;
				}
				else
				{
					oSheet.Cells[row, 10] = job.rands_override;
					overrideTotal += (decimal)job.rands_override;
				}
				// Both branches end with profitCheck rising by the same amount as jobProfit. With
				// actual_profit 0, rands_profit 300 is added here and the zero actual is added
				// below; with actual_profit 250, only the 250 below is added.
				if (job.actual_profit != 0.0)
				{
					oSheet.Cells[row, 11] = job.actual_profit;
					jobProfit += job.actual_profit;
					profit += (decimal)job.actual_profit;
				}
				else
				{
					oSheet.Cells[row, 11] = job.rands_profit;
					profit += (decimal)job.rands_profit;
					profitCheck += job.rands_profit;
					jobProfit += job.rands_profit;
				}
				profitCheck += job.actual_profit;
				// TOTAL leaves out wastage. It uses the job's rands_cartage rather than the stock
				// cartage shown in column H, and rands_override even when an actual override was
				// shown.
				total = total + brick + job.rands_construction + job.rands_funds + job.rands_labour + job.rands_cartage + jobCommission + job.rands_override + jobProfit;
				row++;
			}
			decimal overridePaid = default(decimal);
			double overrideOutstanding = 0.0;
			// Only a partly paid override counts. Example: amount 1000 and paid 600 give a
			// difference of 400, overridePaid 600, and 400 added to profitCheck. When the override
			// is fully paid or nothing is paid, overridePaid stays 0 and nothing is outstanding.
			if (jobcard.override_amount != jobcard.override_paid_amount && jobcard.override_paid_amount > 0.0)
			{
				double difference = jobcard.override_amount - jobcard.override_paid_amount;
				profitCheck += difference;
				overridePaid = Convert.ToDecimal(jobcard.override_amount - difference);
				overrideOutstanding = difference;
			}
			oSheet.Cells[row, 3] = randsBrick;
			oSheet.Cells[row, 4] = randsWastage;
			oSheet.Cells[row, 5] = construction;
			// Funds in the totals row include the jobcard's balanced_remaining, and the Final
			// funds total adds the same.
			oSheet.Cells[row, 6] = (float)funds + jobcard.balanced_remaining;
			oSheet.Cells[row, 7] = labour;
			oSheet.Cells[row, 8] = cartage;
			oSheet.Cells[row, 9] = jobcard.total_com;
			// Column J shows only the paid part found above, formatted through returnPriceInRands.
			// Finaltotaloverride below instead adds override_amount minus the outstanding part,
			// which is the whole amount when no partial payment was found.
			oSheet.Cells[row, 10] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(overridePaid.ToString());
			oSheet.Cells[row, 11] = jobcard.profit;
			FinaltotalRandsBrick += randsBrick;
			FinaltotalRandsWastage += randsWastage;
			Finaltotalcontruction += construction;
			Finaltotalfunds += funds + (decimal)jobcard.balanced_remaining;
			Finaltotallabour += labour;
			Finaltotalcartage += cartage;
			Finaltotalcomm += (decimal)jobcard.total_com;
			Finaltotaloverride += (decimal)jobcard.override_amount - (decimal)overrideOutstanding;
			Finaltotalprofit += (decimal)jobcard.profit;
			row++;
			// Percentages are of sale_price and are written as text, not numbers. Example: 2500
			// over 10000 gives "25.00%". With a zero sale_price the percent row stays empty.
			if (jobcard.sale_price != 0.0)
			{
				oSheet.Cells[row, 3] = randsBrick / (decimal)jobcard.sale_price * new decimal(100) + "%";
				// Wastage has no percentage; its cell is set to an empty string.
				oSheet.Cells[row, 4] = "";
				oSheet.Cells[row, 5] = construction / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 6] = (funds + (decimal)jobcard.balanced_remaining) / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 7] = labour / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 8] = cartage / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 9] = (decimal)jobcard.total_com / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 10] = (decimal)jobcard.override_amount / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 11] = (decimal)jobcard.profit / (decimal)jobcard.sale_price * new decimal(100) + "%";
			}
			// Borders are applied from row 8 to the current row each time, so every block written
			// so far is bordered again.
			Excel.Range range2 = oSheet.get_Range(oSheet.Cells[8, 1], oSheet.Cells[row, 11]);
			range2.HorizontalAlignment = Excel.Constants.xlLeft;
			range2.Borders.Weight = 2;
			range2.Borders.LineStyle = Excel.Constants.xlSolid;
			row++;
			// A five-row, two-column bordered box for the summary labels and values.
			Excel.Range range3 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row + 4, 2]);
			range3.HorizontalAlignment = Excel.Constants.xlLeft;
			range3.Borders.Weight = 2;
			range3.Borders.LineStyle = Excel.Constants.xlSolid;
			range3.Font.Bold = true;
			oSheet.Cells[row, 1] = "TOTAL";
			oSheet.Cells[row, 2] = total;
			row++;
			oSheet.Cells[row, 1] = "SALE PRICE";
			oSheet.Cells[row, 2] = jobcard.sale_price;
			row++;
			oSheet.Cells[row, 1] = "OVERQUOTE";
			// Overquote is the sale price minus TOTAL. Example: sale 10000 and total 9200 give
			// 800.
			oSheet.Cells[row, 2] = jobcard.sale_price - total;
			row++;
			oSheet.Cells[row, 1] = "PROFIT DIFF";
			oSheet.Cells[row, 2] = jobcard.profit - profitCheck;
			row++;
			oSheet.Cells[row, 1] = "RUBBLE FU";
			oSheet.Cells[row, 2] = rubbleFollowUp;
			// Returns the RUBBLE FU row; the next call adds two rows to leave a gap.
			return row;
		}

		/// <summary>
		/// Summary report: one row per jobcard plus metre columns R to T, then totals. The
		/// percentages are of the sale-price total, and the profit total is replaced by the
		/// difference between sales and costs.
		/// </summary>
		public void createReport2()
		{
			Excel.Application excel = new Excel.ApplicationClass();
			Excel._Worksheet excelSheet = (Excel._Worksheet)((Excel._Workbook)excel.Workbooks.Add(Type.Missing)).ActiveSheet;
			try
			{
				excelSheet.PageSetup.Zoom = false;
				excelSheet.PageSetup.FitToPagesWide = 1;
				excelSheet.PageSetup.FitToPagesTall = 20;
			}
			catch (Exception)
			{
			}
			int row = 1;
			// printHeadings2 returns 7, the column-heading row, and the metre headings below go on
			// that same row.
			row = printHeadings2(excelSheet, row);
			string condition = "WHERE completion_date >= '" + dateTimePicker1.Value.ToString("yyyy-MM-dd") + "' AND completion_date <= '" + dateTimePicker2.Value.ToString("yyyy-MM-dd") + "' AND deleted = 'no'";
			ArrayList jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), condition);
			excelSheet.Cells[row, 18] = "ACTUAL MTRS";
			excelSheet.Cells[row, 19] = "REP SAL";
			excelSheet.Cells[row, 20] = "COMP SAL";
			foreach (Jobcard jobcard in jobcards)
			{
				ArrayList jobs = RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE deleted ='no' AND `order` = " + jobcard.id);
				// printBody2 returns the row two below the jobcard's data row, so row - 2 puts the
				// metres beside that jobcard's figures. Example: the first jobcard goes on row 8
				// and the return is 10.
				row = printBody2(excelSheet, row, jobs, jobcard);
				excelSheet.Cells[row - 2, 18] = jobcard.actual_metres;
				excelSheet.Cells[row - 2, 19] = jobcard.salvage_metres;
				excelSheet.Cells[row - 2, 20] = jobcard.company_metres;
			}
			// Two increments leave blank rows between the last jobcard and the TOTALS band.
			row++;
			row++;
			Excel.Range range = excelSheet.get_Range(excelSheet.Cells[row, 1], excelSheet.Cells[row, 20]);
			range.Font.Bold = true;
			range.Font.Bold = true;
			range.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
			range.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
			range.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
			excelSheet.Cells[row, 1] = "TOTALS";
			excelSheet.Cells[row, 3] = "RANDS BRICK";
			excelSheet.Cells[row, 4] = "RANDS EXTRA";
			excelSheet.Cells[row, 5] = "RANDS WASTAGE";
			excelSheet.Cells[row, 6] = "CONSTRUCTION";
			excelSheet.Cells[row, 7] = "FUNDS";
			excelSheet.Cells[row, 8] = "LABOUR";
			excelSheet.Cells[row, 9] = "CARTAGE";
			excelSheet.Cells[row, 10] = "COMM";
			excelSheet.Cells[row, 11] = "OVERRIDE";
			excelSheet.Cells[row, 12] = "PROFIT";
			row++;
			excelSheet.Cells[row, 3] = FinaltotalRandsBrick;
			excelSheet.Cells[row, 4] = FinalTotalRandsExtra;
			excelSheet.Cells[row, 5] = FinaltotalRandsWastage;
			excelSheet.Cells[row, 6] = Finaltotalcontruction;
			excelSheet.Cells[row, 7] = Finaltotalfunds;
			excelSheet.Cells[row, 8] = Finaltotallabour;
			excelSheet.Cells[row, 9] = Finaltotalcartage;
			excelSheet.Cells[row, 10] = Finaltotalcomm;
			excelSheet.Cells[row, 11] = Finaltotaloverride;
			excelSheet.Cells[row, 12] = Finaltotalprofit;
			row++;
			// The totals just written are read back from Excel as cell values and converted to
			// decimal for the percentage sums.
			object brick = (excelSheet.Cells[row - 1, 3] as Excel.Range).Value;
			object extra = (excelSheet.Cells[row - 1, 4] as Excel.Range).Value;
			object wastage = (excelSheet.Cells[row - 1, 5] as Excel.Range).Value;
			object construction = (excelSheet.Cells[row - 1, 6] as Excel.Range).Value;
			object funds = (excelSheet.Cells[row - 1, 7] as Excel.Range).Value;
			object labour = (excelSheet.Cells[row - 1, 8] as Excel.Range).Value;
			object cartage = (excelSheet.Cells[row - 1, 9] as Excel.Range).Value;
			object comm = (excelSheet.Cells[row - 1, 10] as Excel.Range).Value;
			object overrideValue = (excelSheet.Cells[row - 1, 11] as Excel.Range).Value;
			// Sums the SALE PRICE column N from row 1 down to this row into column B. The header
			// text in N is ignored by SUM, and the result is read back as the sales total.
			excelSheet.Cells[row + 1, 2] = "=SUM(N1:N" + (row + 1);
			object salesTotal = (excelSheet.Cells[row + 1, 2] as Excel.Range).Value;
			// Turnover adds the cost columns but not wastage or profit.
			decimal turnover = Convert.ToDecimal(extra) + Convert.ToDecimal(brick) + Convert.ToDecimal(construction) + Convert.ToDecimal(funds) + Convert.ToDecimal(labour) + Convert.ToDecimal(cartage) + Convert.ToDecimal(comm) + Convert.ToDecimal(overrideValue);
			// The difference is sales minus costs, rounded to cents, and adding it makes turnover
			// equal the sales total. Example: sales 10000 and costs 9000 give a difference of
			// 1000, turnover 10000, and 10% in the profit column.
			decimal difference = Math.Round(Convert.ToDecimal(salesTotal) - turnover, 2);
			turnover += difference;
			// Decimal division by zero throws, and the exception is caught here. A zero turnover
			// stops all percentages. A zero brick total stops wastage and every later cell,
			// including the profit overwrite.
			try
			{
				excelSheet.Cells[row, 3] = Convert.ToDecimal(brick) / turnover * new decimal(100) + "%";
				excelSheet.Cells[row, 4] = Convert.ToDecimal(extra) / turnover * new decimal(100) + "%";
				// Wastage is shown as a percentage of brick, not of turnover.
				excelSheet.Cells[row, 5] = Math.Round(Convert.ToDecimal(wastage) / Convert.ToDecimal(brick) * new decimal(100), 2) + "% of Brick";
				excelSheet.Cells[row, 6] = Convert.ToDecimal(construction) / turnover * new decimal(100) + "%";
				excelSheet.Cells[row, 7] = Convert.ToDecimal(funds) / turnover * new decimal(100) + "%";
				excelSheet.Cells[row, 8] = Convert.ToDecimal(labour) / turnover * new decimal(100) + "%";
				excelSheet.Cells[row, 9] = Convert.ToDecimal(cartage) / turnover * new decimal(100) + "%";
				excelSheet.Cells[row, 10] = Convert.ToDecimal(comm) / turnover * new decimal(100) + "%";
				excelSheet.Cells[row, 11] = Convert.ToDecimal(overrideValue) / turnover * new decimal(100) + "%";
				excelSheet.Cells[row, 12] = difference / turnover * new decimal(100) + "%";
				// The profit total is replaced by the sales-minus-costs difference, which GROSS
				// PROFIT copies below.
				excelSheet.Cells[row - 1, 12] = difference;
			}
			catch
			{
			}
			row++;
			// This label is on the row where the sales SUM formula was placed in column B, so that
			// sum is the gross turnover.
			excelSheet.Cells[row, 1] = "GROSS TURNOVER: ";
			row++;
			excelSheet.Cells[row, 1] = "TOTAL VAT: ";
			// A live formula: the turnover cell divided by 100 and multiplied by the VAT rate,
			// rounded to two places.
			excelSheet.Cells[row, 2] = "=ROUND(B" + (row - 1) + "/100 *" + RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(null) + ", 2)";
			row++;
			excelSheet.Cells[row, 1] = "GROSS PROFIT: ";
			// row - 4 points back to the totals value row, whose profit cell holds the difference
			// once the try block finished.
			excelSheet.Cells[row, 2] = (excelSheet.Cells[row - 4, 12] as Excel.Range).Value;
			row++;
			excelSheet.Cells[row, 1] = "ACTUAL MTRS: ";
			// The metre sums run over the whole column; the header text in R, S and T is ignored
			// by SUM.
			excelSheet.Cells[row, 2] = "=SUM(R1:R" + (row + 1);
			row++;
			excelSheet.Cells[row, 1] = "REP SAL MTRS: ";
			excelSheet.Cells[row, 2] = "=SUM(S1:S" + (row + 1);
			row++;
			excelSheet.Cells[row, 1] = "COMP SAL MTRS: ";
			excelSheet.Cells[row, 2] = "=SUM(T1:T" + (row + 1);
			excel.Visible = true;
			excel.UserControl = true;
			try
			{
				new Bitmap(Resources.Logo);
				if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
				{
					excelSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 5f, 5f, 60f, 60f);
				}
			}
			catch
			{
			}
			excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[100, 100]).EntireColumn.AutoFit();
		}

		/// <summary>
		/// Same heading box as printHeadings but spanning A to T, plus the coloured column-heading
		/// row A to Q. Starting at 1 it returns 7, which is that heading row.
		/// </summary>
		private int printHeadings2(Excel._Worksheet oSheet, int row)
		{
			row++;
			int col = 1;
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 20]).MergeCells = true;
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 20]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
			oSheet.Cells[row, 5] = "Gross Profit";
			row++;
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 20]).MergeCells = true;
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 20]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
			oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 20]).Font.Italic = true;
			oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
			row++;
			oSheet.Cells[row, 7] = "Date: ";
			oSheet.Cells[row, 8] = DateTime.Today.ToShortDateString();
			row++;
			Excel.Range range = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 20]);
			range.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
			range.Font.Bold = true;
			row++;
			row++;
			Excel.Range range2 = oSheet.get_Range(oSheet.Cells[row, col], oSheet.Cells[row, 20]);
			range2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
			oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 20]).EntireColumn.AutoFit();
			range2.Font.Bold = true;
			range2.Select();
			range2.HorizontalAlignment = Excel.Constants.xlLeft;
			range2.Borders.Weight = 2;
			range2.Borders.LineStyle = Excel.Constants.xlSolid;
			range2.Cells.EntireColumn.AutoFit();
			// The column headings go on the same row as the bordered row above, so both stylings
			// apply to row 7.
			Excel.Range range3 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 20]);
			range3.Font.Bold = true;
			range3.Font.Bold = true;
			range3.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
			range3.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
			range3.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
			oSheet.Cells[row, 1] = "CLIENT";
			oSheet.Cells[row, 2] = "ORDER #";
			oSheet.Cells[row, 3] = "RANDS BRICK";
			oSheet.Cells[row, 4] = "RANDS EXTRA";
			oSheet.Cells[row, 5] = "RANDS WASTAGE";
			oSheet.Cells[row, 6] = "CONSTRUCTION";
			oSheet.Cells[row, 7] = "FUNDS";
			oSheet.Cells[row, 8] = "LABOUR";
			oSheet.Cells[row, 9] = "CARTAGE";
			oSheet.Cells[row, 10] = "COMM";
			oSheet.Cells[row, 11] = "OVERRIDE";
			oSheet.Cells[row, 12] = "PROFIT";
			oSheet.Cells[row, 13] = "TOTAL";
			oSheet.Cells[row, 14] = "SALE PRICE";
			oSheet.Cells[row, 15] = "OVERQUOTE";
			oSheet.Cells[row, 16] = "PROFIT DIFF";
			oSheet.Cells[row, 17] = "RUBBLE FU";
			return row;
		}

		/// <summary>
		/// Writes one row per jobcard: the jobs' figures are summed and written after the loop.
		/// Costs count only when the jobcard's matching paid or invoiced flag is non-zero. Returns
		/// two rows below the data row, which leaves room for the percentage row.
		/// </summary>
		private int printBody2(Excel._Worksheet oSheet, int row, ArrayList jobs, object card)
		{
			decimal randsBrick = default(decimal);
			decimal randsWastage = default(decimal);
			decimal construction = default(decimal);
			decimal funds = default(decimal);
			decimal labour = default(decimal);
			decimal cartage = default(decimal);
			decimal commission = default(decimal);
			decimal overrideTotal = default(decimal);
			decimal profit = default(decimal);
			decimal randsExtra = default(decimal);
			decimal overrideAmount = default(decimal);
			double overrideOutstanding = 0.0;
			Jobcard jobcard = (Jobcard)card;
			// Only the first jobcard arrives with the heading row 7, so it moves down one; later
			// jobcards start on the row the previous call returned.
			if (row == 7)
			{
				row++;
			}
			oSheet.Cells[row, 1] = jobcard.title + " " + jobcard.surname + ", " + jobcard.first_names;
			double total = 0.0;
			double profitCheck = 0.0;
			double followUpLabour = 0.0;
			double rubbleFollowUp = 0.0;
			double petrolTotal = 0.0;
			foreach (Jobs job in jobs)
			{
				double petrol = 0.0;
				// Only positive petrol amounts are counted; petrolTotal gathers them whether or
				// not petrol was paid.
				if (job.petrol_amount > 0.0)
				{
					petrol += job.petrol_amount;
					petrolTotal += petrol;
				}
				ArrayList rubbleStock = RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = " + job.id + " AND is_rubble = 1");
				if (rubbleStock.Count > 0)
				{
					foreach (Order_Stock item in rubbleStock)
					{
						if (item.remove_from_stock_to_order == 0 && item.rubble_order - item.quantity > 0.0)
						{
							double unitPrice = (item.cartage + item.price) / item.quantity;
							// Same rubble follow-up valuation as in printBody, but the VAT rate
							// comes from this jobcard directly.
							double unitVat = (item.cartage + item.price) / item.quantity / 100.0 * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(jobcard);
							unitVat = (double)Math.Round((decimal)unitVat, 2, MidpointRounding.AwayFromZero);
							unitPrice += unitVat;
							rubbleFollowUp += unitPrice * (item.rubble_order - item.quantity);
						}
					}
				}
				double jobCommission = 0.0;
				double jobProfit = 0.0;
				double jobFollowUp = 0.0;
				double brick = 0.0;
				double jobCartage = 0.0;
				double extraBrick = 0.0;
				try
				{
					ArrayList stock = RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = " + job.id);
					if (stock.Count > 0)
					{
						jobCartage = 0.0;
						// Every stock row is looked at, unlike printBody. stock_type 1 sends value
						// to brick and any other type sends it to extra.
						foreach (Order_Stock stockItem in stock)
						{
							if (stockItem.remove_from_stock_to_order != 0)
							{
								continue;
							}
							if (stockItem.is_rubble == 0)
							{
								// Non-rubble stock counts only when it was ordered, and then at
								// the bought price.
								if (stockItem.ordered == 0)
								{
									continue;
								}
								if (stockItem.price != job.rands_profit)
								{
									if (job.stock_type == 1)
									{
										brick += stockItem.bought_price;
									}
									else
									{
										extraBrick += stockItem.bought_price;
									}
								}
							}
							else
							{
								double rubble_order = stockItem.rubble_order;
								// Rubble with quantity above rubble_order counts at price for
								// brick, or at price less one unit for extra (price 1000, quantity
								// 10 gives 900). Otherwise it counts at the bought price.
								if (stockItem.quantity - rubble_order > 0.0)
								{
									if (job.stock_type == 1)
									{
										brick += stockItem.price;
									}
									else
									{
										extraBrick += stockItem.price - stockItem.price / stockItem.quantity;
									}
								}
								else if (job.stock_type == 1)
								{
									brick += stockItem.bought_price;
								}
								else
								{
									extraBrick += stockItem.bought_price;
								}
							}
							// Cartage adds up over all rows not marked removed, but only from
							// ordered rows; an unordered rubble row can add value without adding
							// cartage.
							jobCartage += ((stockItem.ordered == 0) ? 0.0 : stockItem.cartage);
						}
					}
				}
				catch
				{
				}
				if (job.fu == 1)
				{
					followUpLabour += job.rands_labour + job.rands_commission;
					jobFollowUp += jobcard.total_fu;
				}
				randsBrick += (decimal)brick;
				randsExtra += (decimal)extraBrick;
				randsWastage += (decimal)job.rands_wastage_amount_in_rands;
				// Construction, funds and labour count only when the jobcard marks them paid or
				// invoiced; otherwise zero is added.
				construction += ((jobcard.construction_paid == 0) ? 0m : ((decimal)job.rands_construction));
				funds += ((jobcard.funds_paid == 0) ? 0m : ((decimal)job.rands_funds));
				labour += ((jobcard.builder_invoiced == 0) ? 0m : ((decimal)job.rands_labour));
				cartage += (decimal)jobCartage;
				double petrolPaid = 0.0;
				if (jobcard.petrol_paid == 1)
				{
					petrolPaid += petrol;
				}
				// When the sales rep is not invoiced, commission is this job's petrol if the
				// jobcard's petrol is paid, else zero. The per-job cells written here on the data
				// row are replaced after the loop by the jobcard totals.
				if (job.actual_comm != 0.0)
				{
					oSheet.Cells[row, 9] = ((jobcard.sales_rep_invoiced == 0) ? petrolPaid : job.actual_comm);
					jobCommission += ((jobcard.sales_rep_invoiced == 0) ? petrolPaid : job.actual_comm);
					commission += ((jobcard.sales_rep_invoiced == 0) ? ((decimal)petrolPaid) : ((decimal)job.actual_comm));
				}
				else
				{
					oSheet.Cells[row, 9] = ((jobcard.sales_rep_invoiced == 0) ? petrolPaid : job.rands_commission);
					jobCommission += ((jobcard.sales_rep_invoiced == 0) ? petrolPaid : job.rands_commission);
					commission += ((jobcard.sales_rep_invoiced == 0) ? ((decimal)petrolPaid) : ((decimal)job.rands_commission));
				}
				// Override counts only when the jobcard's override is marked paid.
				if (job.actual_override != 0.0)
				{
					overrideTotal += ((jobcard.override_paid == 0) ? 0m : ((decimal)job.actual_override));
					oSheet.Cells[row, 10] = ((jobcard.override_paid == 0) ? 0.0 : job.actual_override);
				}
				else
				{
					oSheet.Cells[row, 10] = ((jobcard.override_paid == 0) ? 0.0 : job.rands_override);
					overrideTotal += ((jobcard.override_paid == 0) ? 0m : ((decimal)job.rands_override));
				}
				if (job.actual_profit != 0.0)
				{
					oSheet.Cells[row, 11] = job.actual_profit;
					jobProfit += job.actual_profit;
					profit += (decimal)job.actual_profit;
				}
				else
				{
					oSheet.Cells[row, 11] = job.rands_profit;
					profit += (decimal)job.rands_profit;
					profitCheck += job.rands_profit;
					jobProfit += job.rands_profit;
				}
				// Depends only on the jobcard, so it is worked out again for each job. A
				// partial-payment difference is added to profitCheck once per job: two jobs with a
				// difference of 400 add 800.
				overrideAmount = default(decimal);
				overrideOutstanding = 0.0;
				if (jobcard.override_amount != jobcard.override_paid_amount && jobcard.override_paid_amount > 0.0)
				{
					double difference = jobcard.override_amount - jobcard.override_paid_amount;
					profitCheck += difference;
					overrideAmount = Convert.ToDecimal(jobcard.override_amount - difference);
					overrideOutstanding = difference;
				}
				else
				{
					overrideAmount = (decimal)jobcard.override_amount;
				}
				profitCheck += job.actual_profit;
				total += extraBrick + brick + ((jobcard.construction_paid == 0) ? 0.0 : job.rands_construction) + ((jobcard.funds_paid == 0) ? 0.0 : job.rands_funds) + ((jobcard.builder_invoiced == 0) ? 0.0 : job.rands_labour) + job.rands_cartage + ((jobcard.sales_rep_invoiced == 0) ? petrolPaid : jobCommission) + ((jobcard.override_paid == 0) ? 0.0 : job.rands_override) + jobProfit;
			}
			// The order number is the region prefix followed by the jobcard id.
			oSheet.Cells[row, 2] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id;
			oSheet.Cells[row, 3] = randsBrick;
			oSheet.Cells[row, 4] = randsExtra;
			oSheet.Cells[row, 5] = randsWastage;
			oSheet.Cells[row, 6] = construction;
			oSheet.Cells[row, 7] = ((jobcard.funds_paid == 0) ? 0m : (funds + (decimal)jobcard.balanced_remaining));
			oSheet.Cells[row, 8] = labour;
			oSheet.Cells[row, 9] = cartage;
			// Unlike the per-job cells, an uninvoiced sales rep here shows all positive petrol,
			// paid or not, and the Final commission total uses the same figure.
			oSheet.Cells[row, 10] = ((jobcard.sales_rep_invoiced == 0) ? petrolTotal : jobcard.total_com);
			string overrideInRands = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(overrideAmount.ToString());
			// The override amount is formatted through returnPriceInRands and converted back to a
			// number; it is zero when the override is not paid.
			oSheet.Cells[row, 11] = ((jobcard.override_paid == 0) ? 0m : Convert.ToDecimal(Convert.ToDouble(overrideInRands)));
			oSheet.Cells[row, 12] = jobcard.profit;
			FinaltotalRandsBrick += randsBrick;
			FinalTotalRandsExtra += randsExtra;
			FinaltotalRandsWastage += randsWastage;
			Finaltotalcontruction += construction;
			Finaltotalfunds += ((jobcard.funds_paid == 0) ? 0m : (funds + (decimal)jobcard.balanced_remaining));
			Finaltotallabour += labour;
			Finaltotalcartage += cartage;
			Finaltotalcomm += ((jobcard.sales_rep_invoiced == 0) ? ((decimal)petrolTotal) : ((decimal)jobcard.total_com));
			Finaltotaloverride += ((jobcard.override_paid == 0) ? 0m : ((decimal)jobcard.override_amount - (decimal)overrideOutstanding));
			Finaltotalprofit += (decimal)jobcard.profit;
			row++;
			// Unpaid or uninvoiced columns show the text 0.00%; the wastage column E is left
			// blank.
			if (jobcard.sale_price != 0.0)
			{
				oSheet.Cells[row, 3] = randsBrick / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 4] = randsExtra / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 6] = construction / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 7] = ((jobcard.funds_paid == 0) ? "0.00%" : (((funds + (decimal)jobcard.balanced_remaining) / (decimal)jobcard.sale_price * new decimal(100)).ToString() + "%"));
				oSheet.Cells[row, 8] = labour / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 9] = cartage / (decimal)jobcard.sale_price * new decimal(100) + "%";
				oSheet.Cells[row, 10] = ((jobcard.sales_rep_invoiced == 0) ? ((petrolTotal <= 0.0) ? "0.00%" : ((decimal)petrolTotal / (decimal)jobcard.sale_price * new decimal(100) + "%")) : ((decimal)jobcard.total_com / (decimal)jobcard.sale_price * new decimal(100) + "%"));
				oSheet.Cells[row, 11] = ((jobcard.override_paid == 0) ? "0.00%" : ((decimal)jobcard.override_amount / (decimal)jobcard.sale_price * new decimal(100) + "%"));
				oSheet.Cells[row, 12] = (decimal)jobcard.profit / (decimal)jobcard.sale_price * new decimal(100) + "%";
			}
			Excel.Range range = oSheet.get_Range(oSheet.Cells[8, 1], oSheet.Cells[row, 20]);
			range.HorizontalAlignment = Excel.Constants.xlLeft;
			range.Borders.Weight = 2;
			range.Borders.LineStyle = Excel.Constants.xlSolid;
			// The percentage row is shaded from column L to T, under the profit, total and metre
			// columns.
			oSheet.get_Range(oSheet.Cells[row, 12], oSheet.Cells[row, 20]).Interior.Color = Color.LightGray;
			row++;
			// An eleven-row bordered, bold box over columns A and B starting below the percentage
			// row.
			Excel.Range range2 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row + 10, 2]);
			range2.HorizontalAlignment = Excel.Constants.xlLeft;
			range2.Borders.Weight = 2;
			range2.Borders.LineStyle = Excel.Constants.xlSolid;
			range2.Font.Bold = true;
			// TOTAL is a live formula over the data row's money columns C, D and F to L, leaving
			// out wastage in E. Example: brick 1000, extra 200, construction 500 and profit 300
			// give 2000.
			oSheet.Cells[row - 2, 13] = "=SUM(C" + (row - 2) + "+D" + (row - 2) + "+F" + (row - 2) + "+G" + (row - 2) + "+H" + (row - 2) + "+I" + (row - 2) + "+J" + (row - 2) + "+K" + (row - 2) + "+L" + (row - 2) + ")";
			oSheet.Cells[row - 2, 14] = jobcard.sale_price;
			// OVERQUOTE is the sale price in N minus the TOTAL in M, as a formula.
			oSheet.Cells[row - 2, 15] = "=N" + (row - 2) + "-M" + (row - 2);
			oSheet.Cells[row - 2, 16] = jobcard.profit - profitCheck;
			oSheet.Cells[row - 2, 17] = rubbleFollowUp;
			return row;
		}

		/// <summary>
		/// The date is formatted yyyy-MM-dd before it goes into the queries.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			string date = dateTimePicker4.Value.ToString("yyyy-MM-dd");
			WIP(date);
		}

		/// <summary>
		/// Lists the jobcards in progress on the date with sale, VAT, contract price, capped
		/// payments, balance, brick value and cartage value, then adds a SUM row under columns D to
		/// J.
		/// </summary>
		private void WIP(string date)
		{
			Excel.Application excel = new Excel.ApplicationClass();
			Excel._Worksheet excelSheet = (Excel._Worksheet)((Excel._Workbook)excel.Workbooks.Add(Type.Missing)).ActiveSheet;
			int row = 1;
			int col = 1;
			excelSheet.Cells[row, col++] = "ORDER#";
			excelSheet.Cells[row, col++] = "CONTRACT DATE";
			excelSheet.Cells[row, col++] = "COMPLETION DATE";
			excelSheet.Cells[row, col++] = "SALE PRICE";
			excelSheet.Cells[row, col++] = "VAT";
			excelSheet.Cells[row, col++] = "CONTRACT PRICE";
			excelSheet.Cells[row, col++] = "PAID";
			excelSheet.Cells[row, col++] = "BALANCE";
			excelSheet.Cells[row, col++] = "BRICK VALUE";
			excelSheet.Cells[row, col++] = "CARTAGE VALUE";
			col = 1;
			row++;
			// SQL AND binds tighter than OR, so this picks non-deleted jobcards contracted before
			// the date that are either completed after it or have an empty completion date.
			string condition = "WHERE completion_date >'" + date + "' AND contract_date < '" + date + "' AND deleted = 'no' OR contract_date < '" + date + "' AND completion_date = '' AND deleted = 'no'";
			ArrayList jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), condition);
			foreach (Jobcard jobcard in jobcards)
			{
				col = 1;
				excelSheet.Cells[row, col++] = jobcard.id;
				excelSheet.Cells[row, col++] = jobcard.contract_date;
				excelSheet.Cells[row, col++] = jobcard.completion_date;
				excelSheet.Cells[row, col++] = jobcard.sale_price;
				excelSheet.Cells[row, col++] = jobcard.vat;
				excelSheet.Cells[row, col++] = jobcard.contract_price;
				ArrayList payments = RaldeVikCache.getCache().connect.retrieveAll(new Payments(), "WHERE jobcard = " + jobcard.id + " AND date <= '" + date + "%'");
				double paid = 0.0;
				foreach (Payments payment in payments)
				{
					paid += payment.amount;
				}
				// Payments are capped at the contract price. Example: contract 50000 with payments
				// of 52000 shows 50000, so the balance is not negative.
				excelSheet.Cells[row, col++] = ((paid > jobcard.contract_price) ? jobcard.contract_price : paid);
				double brickValue = 0.0;
				double cartageValue = 0.0;
				foreach (Jobs job in RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE deleted ='no' AND `order` = " + jobcard.id))
				{
					// For stock type 2, cartage rows add to cartage, other rows add rands_brick
					// times the job quantity, and rows with profit_only set add nothing. Other
					// jobs use their own brick and cartage figures.
					if (job.stock_type == 2)
					{
						foreach (stock_as_is stock in RaldeVikCache.getCache().connect.retrieveAll(new stock_as_is(), "WHERE job_id = " + job.id))
						{
							if (stock.is_cartage == 1)
							{
								cartageValue += stock.rands_brick;
							}
							else if (stock.profit_only == 0)
							{
								brickValue += stock.rands_brick * job.quantity;
							}
						}
					}
					else
					{
						brickValue += job.rands_brick;
						cartageValue += job.rands_cartage;
					}
				}
				// Balance is a formula: contract price in F minus paid in G.
				excelSheet.Cells[row, col++] = "=SUM(F" + row + "-G" + row + ")";
				excelSheet.Cells[row, col++] = brickValue;
				excelSheet.Cells[row, col] = cartageValue;
				row++;
			}
			// With no jobcards, row - 1 is 1 and only the heading row is bordered.
			Excel.Range range = excelSheet.get_Range(excelSheet.Cells[1, 1], excelSheet.Cells[row - 1, 10]);
			range.Borders.Weight = 2;
			range.Borders.LineStyle = Excel.Constants.xlSolid;
			range.Cells.EntireColumn.AutoFit();
			range.EntireColumn.AutoFit();
			range.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
			range.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlMedium;
			// The TOTALS label goes in C so the sums line up under D to J, each covering row 2 to
			// the last data row.
			col = 3;
			excelSheet.Cells[row, col++] = "TOTALS:";
			excelSheet.Cells[row, col++] = "=SUM(D2:D" + (row - 1) + ")";
			excelSheet.Cells[row, col++] = "=SUM(E2:E" + (row - 1) + ")";
			excelSheet.Cells[row, col++] = "=SUM(F2:F" + (row - 1) + ")";
			excelSheet.Cells[row, col++] = "=SUM(G2:G" + (row - 1) + ")";
			excelSheet.Cells[row, col++] = "=SUM(H2:H" + (row - 1) + ")";
			excelSheet.Cells[row, col++] = "=SUM(I2:I" + (row - 1) + ")";
			excelSheet.Cells[row, col++] = "=SUM(J2:J" + (row - 1) + ")";
			excel.Visible = true;
		}

		/// <summary>
		/// Disposes the designer's component container before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: From/To pickers and Show/Exit for the gross profit report, a separate
		/// date picker and Show for work in progress, and a hidden details checkbox.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GrossProfit));
			button1 = new Button();
			button2 = new Button();
			dateTimePicker1 = new DateTimePicker();
			dateTimePicker2 = new DateTimePicker();
			label1 = new Label();
			label2 = new Label();
			cbShowDetails = new CheckBox();
			label3 = new Label();
			label4 = new Label();
			dateTimePicker4 = new DateTimePicker();
			button3 = new Button();
			SuspendLayout();
			button1.FlatStyle = FlatStyle.Flat;
			button1.Location = new Point(123, 65);
			button1.Name = "button1";
			button1.Size = new Size(75, 23);
			button1.TabIndex = 0;
			button1.Text = "Show";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new EventHandler(button1_Click);
			button2.FlatStyle = FlatStyle.Flat;
			button2.Location = new Point(326, 95);
			button2.Name = "button2";
			button2.Size = new Size(75, 23);
			button2.TabIndex = 1;
			button2.Text = "Exit";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new EventHandler(button2_Click);
			dateTimePicker1.Location = new Point(52, 13);
			dateTimePicker1.Name = "dateTimePicker1";
			dateTimePicker1.Size = new Size(146, 20);
			dateTimePicker1.TabIndex = 2;
			dateTimePicker2.Location = new Point(53, 39);
			dateTimePicker2.Name = "dateTimePicker2";
			dateTimePicker2.Size = new Size(145, 20);
			dateTimePicker2.TabIndex = 3;
			label1.AutoSize = true;
			label1.Location = new Point(13, 19);
			label1.Name = "label1";
			label1.Size = new Size(33, 13);
			label1.TabIndex = 4;
			label1.Text = "From:";
			label2.AutoSize = true;
			label2.Location = new Point(23, 45);
			label2.Name = "label2";
			label2.Size = new Size(23, 13);
			label2.TabIndex = 5;
			label2.Text = "To:";
			cbShowDetails.AutoSize = true;
			cbShowDetails.Location = new Point(29, 69);
			cbShowDetails.Name = "cbShowDetails";
			cbShowDetails.Size = new Size(88, 17);
			cbShowDetails.TabIndex = 6;
			cbShowDetails.Text = "Show Details";
			cbShowDetails.UseVisualStyleBackColor = true;
			cbShowDetails.Visible = false;
			label3.AutoSize = true;
			label3.Location = new Point(252, 19);
			label3.Name = "label3";
			label3.Size = new Size(88, 13);
			label3.TabIndex = 4;
			label3.Text = "Work in Progress";
			label4.AutoSize = true;
			label4.Location = new Point(229, 44);
			label4.Name = "label4";
			label4.Size = new Size(20, 13);
			label4.TabIndex = 4;
			label4.Text = "At:";
			dateTimePicker4.Location = new Point(255, 38);
			dateTimePicker4.Name = "dateTimePicker4";
			dateTimePicker4.Size = new Size(146, 20);
			dateTimePicker4.TabIndex = 2;
			button3.FlatStyle = FlatStyle.Flat;
			button3.Location = new Point(326, 63);
			button3.Name = "button3";
			button3.Size = new Size(75, 23);
			button3.TabIndex = 0;
			button3.Text = "Show";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new EventHandler(button3_Click);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(439, 130);
			Controls.Add(cbShowDetails);
			Controls.Add(label2);
			Controls.Add(label4);
			Controls.Add(label3);
			Controls.Add(label1);
			Controls.Add(dateTimePicker2);
			Controls.Add(dateTimePicker4);
			Controls.Add(dateTimePicker1);
			Controls.Add(button2);
			Controls.Add(button3);
			Controls.Add(button1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "GrossProfit";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Gross Profit";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
