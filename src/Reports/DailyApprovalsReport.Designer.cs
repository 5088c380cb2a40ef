using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using RaldeVik.Cache;
using RaldeVik.Objects;
using System.Collections;
using System.ComponentModel;
using MySql.Data.MySqlClient;

namespace RaldeVik.Reports
{
	public class DailyApprovalsReport :System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnReport;
		
		public DailyApprovalsReport()
		{
			
			InitializeComponent();
		}
		void BtnReportClick(object sender, EventArgs e)
		{
			createReport();
		}
		
		public void createReport()
		{
			Excel.Application oXL = new Excel.ApplicationClass();
			Excel._Workbook oWB = (Excel._Workbook)(oXL.Workbooks.Add(Missing.Value));
			Excel._Worksheet oSheet = ((Excel._Worksheet)(oWB.ActiveSheet));
			
			try{
				oSheet.PageSetup.Zoom = false;
				oSheet.PageSetup.FitToPagesWide = 1;
				oSheet.PageSetup.FitToPagesTall = 10;
				oSheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
				oSheet.PageSetup.PaperSize = Excel.XlPaperSize.xlPaperA4;
				}
				catch(Exception exc){
				
				}
			
			int row = 1;
			row = printHeadings(oSheet, row);
			row = printBody(oSheet, row);
			try{
				Bitmap bitmap = new Bitmap((System.Drawing.Image) Properties.Resources.Logo);
				
				if(File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations+ RaldeVikCache.getCache().RaldeVikWrapper.subDirectory+@"\Logo.jpg"))
				oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations+ RaldeVikCache.getCache().RaldeVikWrapper.subDirectory+@"\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 5, 5, 60, 60);
			}catch{
			}
			
			oSheet.get_Range(oSheet.Cells[1,1],oSheet.Cells[100,100]).EntireColumn.AutoFit();
			
			oSheet.Protect("<SHEET_PROTECTION_PASSWORD>",oSheet.ProtectDrawingObjects,true,oSheet.ProtectScenarios, true,  Missing.Value,Missing.Value,Missing.Value,Missing.Value,Missing.Value,Missing.Value,Missing.Value, Missing.Value, Missing.Value,Missing.Value,Missing.Value);
			try{
			
			if(!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations+@"DailyApprovals\")){
				Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations+@"DailyApprovals");
			}
			
		string stamp = DateTime.Now.ToString("yyyy-MM-ddHHmm");
		oWB.ExportAsFixedFormat(Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF,RaldeVikCache.getCache().RaldeVikWrapper.FileLocations+@"DailyApprovals\"+"Daily approvals "+stamp, Missing.Value, Missing.Value, Missing.Value, 
		                   Missing.Value, Missing.Value, Missing.Value, Missing.Value);
		System.Diagnostics.Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations+@"DailyApprovals\"+"Daily approvals "+stamp+ @".pdf");
		}catch(Exception exc){
				
				}
			
			oXL.Visible = true;
			oXL.UserControl = true;
			
		}
		
		private int printHeadings(Excel._Worksheet oSheet, int row)
		{	
			row++;
			oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 8]).MergeCells =true;
			oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 8]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
			oSheet.Cells[row, 4] = "Daily Approvals";
			row++;
				oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 8]).MergeCells =true;
			oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 8]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
			oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 8]).Font.Italic = true;
			oSheet.Cells[row, 4] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
			row++;
			string from = dtpFrom.Value.ToString("yyyy-MM-dd");
			string to = dtpTo.Value.ToString("yyyy-MM-dd");
				oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 8]).MergeCells =true;
			oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 8]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
			oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 8]).Font.Italic = true;
			oSheet.Cells[row, 4] = "Date: "+from + " - "+to;
				row++;
			Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row,8]);
			range.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
			                   Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
			                   Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
			                   1);
			range.Font.Bold = true;
				row++;
				row++;
			return row;
		}
		
		private int printBody(Excel._Worksheet oSheet, int row)
		{	
			Hashtable h = new Hashtable();
			string from = dtpFrom.Value.ToString("yyyy-MM-dd");
			string to = dtpTo.Value.ToString("yyyy-MM-dd");
			ArrayList jcs = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE approval_date >= '"+from+"' AND approval_date <= '"+to+"' AND deleted = 'no'");
			double salv = 0;
			double act = 0;
			row = printheadings(oSheet, row);
			double tpb = 0;
			
			ArrayList empsLeadsL = new ArrayList();
			foreach(Jobcard j in jcs){
				int i = 1;
				empsLeads el = new empsLeads();
				el.employee = j.allocated_to;
				el.leadId = j.lead;
				empsLeadsL.Add(el);
				oSheet.Cells[row, i++] = j.approval_date+" - "+j.completion_date;
				oSheet.Cells[row, i++] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region+(j.id+"");
				oSheet.Cells[row, i++] = j.title+","+j.surname+", "+j.first_names;
				oSheet.Cells[row, i++] = "R"+j.contract_price+"";
				oSheet.Cells[row, i++] = j.allocated_to;
				oSheet.Cells[row, i++] = j.actual_metres;
				oSheet.Cells[row, i++] = j.salvage_metres;
				oSheet.Cells[row, i] = j.lead_source;
				tpb = tpb + j.contract_price;
				ArrayList jcst = (ArrayList)h[j.allocated_to];
				if(jcst == null){
					ArrayList jcsr = new ArrayList();
					jcsr.Add(j);
					h.Add(j.allocated_to, jcsr);
				}else{
					jcst.Add(j);
				}
				salv = salv +j.salvage_metres;
				act = act +j.actual_metres;
				row++;
			}
			oSheet.Cells[row, 7] = salv;
			oSheet.Cells[row, 6] = act;
			oSheet.Cells[row, 4] = "R"+tpb;
			oSheet.Cells[row, 1] = "TTL: "+jcs.Count+"";
			Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[7, 1], oSheet.Cells[row, 8]);
			range.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
			                   Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
			                   Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
			                   1);
            range.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
			range.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
			range.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlSolid;
			range.Cells.EntireColumn.AutoFit();
			oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]).Interior.Color =System.Drawing.Color.Gray;
			oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 8]).Font.Color = System.Drawing.Color.White;
			row++;
		row++;
		int j2 = 1;
		oSheet.Cells[row, j2++] = "SALESMAN";
		oSheet.Cells[row, j2++] = "SOLD";
		oSheet.Cells[row, j2++] = "NON LEADS";
		oSheet.Cells[row, j2++] = "#LEADS AND SALE RATIO";
		oSheet.Cells[row, j2++] = "A MTRS";
		oSheet.Cells[row, j2] = "S MTRS";
		Microsoft.Office.Interop.Excel.Range rangej = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, j2]);
		rangej.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
		                   Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
		                   Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
		                   1);
		rangej.Font.Bold = true;
		rangej.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
			rangej.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
			rangej.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlSolid;
			rangej.Cells.EntireColumn.AutoFit();
			rangej.Interior.Color =RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
			rangej.Font.Color = System.Drawing.Color.White;
			row++;
			ArrayList jscs = new ArrayList();
			int startRow = row;
			ArrayList reps = new ArrayList();
			foreach(ArrayList jscj in h.Values){
				salv = 0;
				act = 0;
				foreach(Jobcard js1 in jscj){
					salv = salv +js1.salvage_metres;
					act = act +js1.actual_metres;
				}
				Jobcard jr = (Jobcard)jscj[0];
				string userL = "";
				if(jr != null){
					userL = jr.allocated_to;
				}
				from = dtpFrom.Value.ToString("yyyy-MM-dd 00:00:00");
				to = dtpTo.Value.ToString("yyyy-MM-dd 23:59:59");
				string where = "";
				if(from != to){
				where = where + " WHERE allocated_to = '"+MySqlHelper.EscapeString(userL ?? "")+"' AND loaded_date >= '"+from+"%' AND loaded_date <= '"+to+"%' AND deleted = 'no'";
				}else{
					where = where + " WHERE allocated_to = '"+MySqlHelper.EscapeString(userL ?? "")+"' AND loaded_date like '"+from+"%' AND deleted = 'no'";
				}
				ArrayList lsk = RaldeVikCache.getCache().connect.retrieveAll(new Leads(), where);
				jscs.Add(lsk);
				if(userL == ""){
					ArrayList jsc = RaldeVikCache.getCache().connect.retrieveAll(new Leads(), "WHERE id = "+jr.lead+"");
					if(jsc.Count > 0){
						Leads jsc1 = (Leads)jsc[0];
						userL = jsc1.allocated_to+"("+RaldeVikCache.getCache().RaldeVikWrapper.glob.region+""+jr.id+")";
						lsk.Add(jsc1);
						oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 1]).Interior.Color = Color.Tomato;
					}
				}
				int nlc = 0;
				foreach(object ts in lsk){
					Leads l = (Leads)ts;
					if(l.non_lead == 1){
						nlc = nlc+1;
					}
				}
				decimal dQuot = Math.Round((decimal)Convert.ToDouble((((decimal)lsk.Count)-((decimal)nlc)) / ((decimal)jscj.Count)), 3, MidpointRounding.AwayFromZero);
				double rounder = Math.Pow(10, Convert.ToDouble(2));
				decimal dAnswer = Math.Ceiling(dQuot * (decimal)rounder) / (decimal)rounder;
				reps.Add(userL);
				oSheet.Cells[row, 1] = userL;
				oSheet.Cells[row, 2] = jscj.Count;
				oSheet.Cells[row, 3] = nlc;
				oSheet.Cells[row, 4] = lsk.Count+" LEADS WITH A SALE RATIO OF : "+(jscj.Count / jscj.Count)+":"+dAnswer+"";
                oSheet.Cells[row, 5] = act;
				oSheet.Cells[row, 6] = salv;
				oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 7]).Font.Bold = true;
				row++;
			}
			foreach(Cache.EmployeeWrapper u in RaldeVikCache.getCache().RaldeVikWrapper.Employees.Values){
				if(u.employee.employee_role == "Sales Rep"){
					bool founded = false;
					foreach(object o in reps){
						if((string)o == u.employee.employee_name){
							founded = true;
							break;
						}
					}
					if(founded == false){
						string where = "";
						if(from != to){
							where = where + " WHERE allocated_to = '"+MySqlHelper.EscapeString(u.employee.employee_name ?? "")+"' AND loaded_date >= '"+from+"%' AND loaded_date <= '"+to+"%' AND deleted = 'no'";
						}else{
							where = where + " WHERE allocated_to = '"+MySqlHelper.EscapeString(u.employee.employee_name ?? "")+"' AND loaded_date like '"+from+"%' AND deleted = 'no'";
						}
						ArrayList lsk = RaldeVikCache.getCache().connect.retrieveAll(new Leads(), where);
						int nlc = 0;
						foreach(object ts in lsk){
							Leads l = (Leads)ts;
							if(l.non_lead == 1){
								nlc = nlc+1;
							}
						}
				oSheet.Cells[row, 1] = u.employee.employee_name;
				oSheet.Cells[row, 2] = 0;
				oSheet.Cells[row, 3] = nlc;
				oSheet.Cells[row, 4] = lsk.Count+" LEADS WITH A SALE RATIO OF : "+0+":"+(lsk.Count - nlc);
                oSheet.Cells[row, 5] = 0;
				oSheet.Cells[row, 6] = 0;
				oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 7]).Font.Bold = true;
				row++;
					}
				}
			}
			Microsoft.Office.Interop.Excel.Range rangej1 = oSheet.get_Range(oSheet.Cells[startRow, 1], oSheet.Cells[row-1, 6]);
			rangej1.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
		                   Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
		                   Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
		                   1);
			rangej1.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
			rangej1.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
			rangej1.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlSolid;
			rangej1.Cells.EntireColumn.AutoFit();
			row++;
			row++;
		j2 = 1;
		oSheet.Cells[row, j2++] = "LEAD SOURCE";
		oSheet.Cells[row, j2++] = "NUMBER";
		oSheet.Cells[row, j2] = "#SOLD AND SALE RATIO";
		Microsoft.Office.Interop.Excel.Range rangej2 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, j2]);
		rangej2.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
		                   Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
		                   Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
		                   1);
		rangej2.Font.Bold = true;
		rangej2.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
			rangej2.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
			rangej2.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlSolid;
			rangej2.Cells.EntireColumn.AutoFit();
			rangej2.Interior.Color =RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
			rangej2.Font.Color = System.Drawing.Color.White;
		row++;
		ArrayList src = RaldeVikCache.getCache().connect.retrieveAll(new Hear_about_us(), "WHERE deleted = 'no' AND id > 0");
		string[] s = new string[src.Count];
		for(int st = 0; st < src.Count; st++){
			Hear_about_us h2 = (Hear_about_us)src[st];
			s[st] = h2.name;
		}
			startRow = row;
		int totalCount = 0;
		int totalSold = 0;
		int totalNL = 0;
		foreach(string s1 in s){
			int ct = 0;
		int ct1 = 0;
		oSheet.Cells[row, 1] = s1;
			string where = "";
			if(from != to){
			where = where + " WHERE lead_source = '"+MySqlHelper.EscapeString(s1.ToLower())+"' AND loaded_date >= '"+from+"%' AND loaded_date <= '"+to+"%' AND deleted = 'no'  AND non_lead = 0";
			}else{
				where = where + " WHERE lead_source = '"+MySqlHelper.EscapeString(s1.ToLower())+"' AND loaded_date like '"+from+"%' AND deleted = 'no'  AND non_lead = 0";
			}
				ArrayList ls = RaldeVikCache.getCache().connect.retrieveAll(new Leads(), where);
				totalCount = totalCount+ls.Count;
			int totalNONLTemp = 0;
			foreach(object l in ls){
				if(((Leads)l).non_lead == 1){
					totalNL = totalNL+1;
					totalNONLTemp++;
				}
			}
				foreach(Leads l in ls){
					if(l.lead_source.ToLower() == s1.ToLower()){
						ct++;
						if(l.complete == 1){
							totalSold++;
							ct1++;
						}
					}else if(l.complete == 1){
						totalSold++;
						ct1++;
					}
				}

			oSheet.Cells[row, 2] = ct;
			if(ct1 != 0 &&ct != 0){
				decimal dQuot = Math.Round((decimal)Convert.ToDouble((((decimal)ct)-((decimal)totalNONLTemp)) / ((decimal)ct1)), 3, MidpointRounding.AwayFromZero);
			double rounder = Math.Pow(10, Convert.ToDouble(2));
			decimal dAnswer = Math.Ceiling(dQuot * (decimal)rounder) / (decimal)rounder;
				oSheet.Cells[row, 3] = ct1 +" SOLD WITH A SALE RATIO OF : "+(ct / ct)+":"+dAnswer;
			}else{
				oSheet.Cells[row, 3] = ct1;
			}
			row++;
		}
		rangej2 = oSheet.get_Range(oSheet.Cells[startRow, 1], oSheet.Cells[row, 3]);
		rangej2.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
		                   Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
		                   Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
		                   1);
		rangej2.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
			rangej2.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
			rangej2.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlSolid;
			rangej2.Cells.EntireColumn.AutoFit();
		try{
		decimal decPer = totalCount;
		decPer = (decPer-totalNL)/((decimal)totalSold);
		decimal dQuot = Math.Round((decimal)Convert.ToDouble(decPer), 3, MidpointRounding.AwayFromZero);
			double rounder = Math.Pow(10, Convert.ToDouble(2));
			decimal dAnswer = Math.Ceiling(dQuot * (decimal)rounder) / (decimal)rounder;
		oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 3]).MergeCells = true;
		oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 3]).Font.Bold = true;
		oSheet.Cells[row, 1] = "TOTAL LEADS: "+totalCount+" | TOTAL SOLD: "+totalSold+" | CLOSING RATIO: 1:"+decPer+" | NL: "+totalNL;
		}catch{
		}
			return row;
		}
		
		private int printheadings(Excel._Worksheet oSheet, int row)
		{
			int i = 1;
			oSheet.Cells[row, i++] = "DATE";
			oSheet.Cells[row, i++] = "ORDER#";
			oSheet.Cells[row, i++] = "CLIENT";
			oSheet.Cells[row, i++] = "CONT R";
			oSheet.Cells[row, i++] = "SALESMAN";
			oSheet.Cells[row, i++] = "A MTRS";
			oSheet.Cells[row, i++] = "S MTRS";
			oSheet.Cells[row, i] = "LEAD SOURCE";
			Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, i]);
			range.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
			                   Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
			                   Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
			                   1);
			range.Font.Bold = true;
			range.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
			range.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
			range.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlSolid;
			range.Cells.EntireColumn.AutoFit();
			range.Interior.Color =RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
			range.Font.Color = System.Drawing.Color.White;
			row++;
			return row;
		}
		
			void BtnCloseClick(object sender, EventArgs e)
		{
			Close();	
		}
		
			protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnReport = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 13);
			this.label2.TabIndex = 17;
			this.label2.Text = "To:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 13);
			this.label1.TabIndex = 16;
			this.label1.Text = "From:";
			// 
			// dtpTo
			// 
			this.dtpTo.Location = new System.Drawing.Point(46, 38);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(145, 20);
			this.dtpTo.TabIndex = 15;
			// 
			// dtpFrom
			// 
			this.dtpFrom.Location = new System.Drawing.Point(45, 12);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(146, 20);
			this.dtpFrom.TabIndex = 14;
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(125, 64);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(66, 23);
			this.btnClose.TabIndex = 13;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// btnReport
			// 
			this.btnReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnReport.Location = new System.Drawing.Point(53, 64);
			this.btnReport.Name = "btnReport";
			this.btnReport.Size = new System.Drawing.Size(66, 23);
			this.btnReport.TabIndex = 12;
			this.btnReport.Text = "Report";
			this.btnReport.UseVisualStyleBackColor = true;
			this.btnReport.Click += new System.EventHandler(this.BtnReportClick);
			// 
			// DailyApprovalsReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(208, 101);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpTo);
			this.Controls.Add(this.dtpFrom);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnReport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DailyApprovalsReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Daily Approvals Report";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
