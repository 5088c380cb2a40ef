/*
 * Static helpers for the histogram drawing code. Shared GDI+ text formats, fonts and a hatch brush
 * are built once and reused by callers. The other helpers convert and copy rectangles, and measure
 * the distance between two dates in days, months, hours, minutes or seconds. They also give
 * English month names and month lengths, strip a fixed set of characters from text, and split a
 * note into numbered lines of at most 45 characters. The last group formats and adds times kept as
 * an {hours, minutes} int array. The character list is the only shared state that changes, and it
 * is filled lazily on first use.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using Microsoft.Office.Core;
using Font = System.Drawing.Font;
using Rectangle = System.Drawing.Rectangle;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace SELTEZA.Histogram
	{
	//=========================================================================================\\
	class Util
		{
		#region DECLARATION

		/// <summary>
		/// The NoWrap formats keep a label on one line, and the two wrap formats let it break.
		/// These fields are assigned in the static constructor, which runs before any member of
		/// Util is first used.
		/// </summary>
		public static StringFormat STRING_FORMAT_LEFT;
		public static StringFormat STRING_FORMAT_RIGHT;
		public static StringFormat STRING_FORMAT_CENTER;
        public static StringFormat STRING_FORMAT_TOP_CENTER;
		public static StringFormat STRING_FORMAT_LEFT_WRAP;
        public static StringFormat STRING_FORMAT_TOP_LEFT_WRAP;
		/// <summary>
		/// Shared font instances, created once by the field initializers and reused for every
		/// drawing call.
		/// </summary>
		public static Font FONT = new Font(FontFamily.GenericSansSerif, 8);
		public static Font FONT_SMALL = new Font(FontFamily.GenericSansSerif, 7);
		/// <summary>
		/// Holds boxed chars; empty until setFunnyCharacters runs, which compareCharacters triggers
		/// when the list is empty.
		/// </summary>
		public static ArrayList funnyCharacters = new ArrayList();
		public static Font FONTBOLD = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
		public static HatchBrush HATCH_BRUSH = new HatchBrush(HatchStyle.ForwardDiagonal,Color.LightGray,Color.White);
		#endregion

		//=========================================================================================\\
		static Util()
			{
			STRING_FORMAT_LEFT = new StringFormat(StringFormatFlags.NoWrap);
			STRING_FORMAT_LEFT.Alignment = StringAlignment.Near;
			STRING_FORMAT_LEFT.LineAlignment = StringAlignment.Center;

			STRING_FORMAT_RIGHT = new StringFormat(StringFormatFlags.NoWrap);
			STRING_FORMAT_RIGHT.Alignment = StringAlignment.Far;
			STRING_FORMAT_RIGHT.LineAlignment = StringAlignment.Center;

			STRING_FORMAT_CENTER = new StringFormat(StringFormatFlags.NoWrap);
			STRING_FORMAT_CENTER.Alignment = StringAlignment.Center;
			STRING_FORMAT_CENTER.LineAlignment = StringAlignment.Center;

            STRING_FORMAT_TOP_CENTER = new StringFormat(StringFormatFlags.NoWrap);
            STRING_FORMAT_TOP_CENTER.Alignment = StringAlignment.Center;
            STRING_FORMAT_TOP_CENTER.LineAlignment = StringAlignment.Near;

			STRING_FORMAT_LEFT_WRAP = new StringFormat();
			STRING_FORMAT_LEFT_WRAP.Alignment = StringAlignment.Near;
			STRING_FORMAT_LEFT_WRAP.LineAlignment = StringAlignment.Center;

            STRING_FORMAT_TOP_LEFT_WRAP = new StringFormat();
            STRING_FORMAT_TOP_LEFT_WRAP.Alignment = StringAlignment.Near;
            STRING_FORMAT_TOP_LEFT_WRAP.LineAlignment = StringAlignment.Near;

			}
		//=========================================================================================\\
        /// <summary>
        /// Set the Characters that should be filtered out like the % and & here.
        /// </summary>
		public static void setFunnyCharacters()
			{
			// Clearing first keeps repeated calls from adding duplicates.
			funnyCharacters.Clear();
			funnyCharacters.Add('%');
			funnyCharacters.Add('&');
			funnyCharacters.Add('?');
			funnyCharacters.Add('-');
			funnyCharacters.Add('"');
			funnyCharacters.Add('!');
			}
		//=========================================================================================\\
		public static RectangleF toRectangleF(Rectangle rect)
			{
			return new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
			}
		//=========================================================================================\\
		public static Rectangle toRectangle(RectangleF rect)
			{
            // The casts truncate toward zero, so an X of 2.7 becomes 2 and an X of -1.5 becomes
            // -1.
            return new Rectangle( (int)rect.X,(int) rect.Y, (int)rect.Width, (int)rect.Height);
			}
		//=========================================================================================\\
		public static Rectangle cloneRectangle(Rectangle rect)
			{
			return new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
			}
		//=========================================================================================\\
		public static RectangleF cloneRectangleF(RectangleF rect)
			{
			return new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
			}
		//=========================================================================================\\
		public static int daysDifference(DateTime d1,DateTime d2)
			{
			int diff = 0;
			// Within one year the calendar day numbers are compared and the time of day is
			// ignored. Across years, the elapsed time is truncated to whole days.
			if (d1.Year == d2.Year)
				{
				diff = Math.Abs(d1.DayOfYear - d2.DayOfYear);
				}
			else
				{
				long tik = d1.Ticks - d2.Ticks;
				TimeSpan ts = new TimeSpan(Math.Abs(d1.Ticks - d2.Ticks));
				diff = (tik >= 0 ? (int)ts.TotalDays : (int)-ts.TotalDays);
				}
			// A negative value from the cross-year branch is flipped: b is -1, so -3 becomes 3 and
			// the result is never negative.
			if (diff < 0)
				{
				int b = (diff == 0 ? 0 : (diff < 0 ? -1 : 1));
				diff *= b;
				}
			return diff;
			}
		//=========================================================================================\\
		public static int daysDifferenceNeg(DateTime d1,DateTime d2)
			{
			int diff = 0;
			// Same two branches as daysDifference, without any sign removal.
			if (d1.Year == d2.Year)
				{
				diff = d1.DayOfYear - d2.DayOfYear;
				}
			else
				{
				long tik = d1.Ticks - d2.Ticks;
				TimeSpan ts = new TimeSpan(Math.Abs(d1.Ticks - d2.Ticks));
				diff = (tik >= 0 ? (int)ts.TotalDays : (int)-ts.TotalDays);
				}
			// The sign is kept, so the result is negative when d1 is earlier than d2.
			return diff;
			}
		//=========================================================================================\\
		public static int monthDifference(DateTime d1,DateTime d2)
			{
			int months = 0;
			if (d1.Year == d2.Year)
				{
				months = Math.Abs(d1.Month - d2.Month);
				}
			else
				{
				// Swaps the dates so d1 is the earlier one, then steps it forward a month at a
				// time. For November 2020 to February 2021 the loop runs three times. Days are not
				// compared.
				if (d1.CompareTo(d2) > 0)
					{
					DateTime temp = d1;
					d1 = d2;
					d2 = temp;
					}
				while (d1.Year < d2.Year || d1.Month < d2.Month)
					{
					d1 = d1.AddMonths(1);
					months++;
					}
				}
			return months;
			}
		//=========================================================================================\\
		public static int hoursDifference(DateTime d1,DateTime d2)
			{
			// The sign comes from the tick difference and the magnitude is truncated, so a d1 that
			// is 90 minutes before d2 gives -1.
			long tik = d1.Ticks - d2.Ticks;
			TimeSpan ts = new TimeSpan(Math.Abs(d1.Ticks - d2.Ticks));
			if (tik < 0) return (Int32)(-ts.TotalHours);
			return (int)ts.TotalHours;
			}
		//=========================================================================================\\
		public static int minutesDifference(DateTime d1,DateTime d2)
			{
			// Same pattern in minutes: 150 seconds apart gives 2, or -2 when d1 is earlier.
			long tik = d1.Ticks - d2.Ticks;
			TimeSpan ts = new TimeSpan(Math.Abs(d1.Ticks - d2.Ticks));
			if (tik < 0) return (Int32)(-ts.TotalMinutes);
			return (int)ts.TotalMinutes;
			}
		//=========================================================================================\\
		public static int SecondsDifference(DateTime d1,DateTime d2)
			{
			long tik = d1.Ticks - d2.Ticks;
			TimeSpan ts = new TimeSpan(Math.Abs(d1.Ticks - d2.Ticks));
			if (tik < 0) return (Int32)(-ts.TotalSeconds);
			return (int)ts.TotalSeconds;
			}
		//=========================================================================================\\
		public static string getMonthName(DateTime date) 
			{
			// The names are fixed English strings and do not depend on the current culture.
			string monthName = "";
			switch (date.Month) 
				{            
				case 1: monthName = "January";
						break;
				case 2: monthName = "February";
						break;
				case 3: monthName = "March";
						break;            
				case 4: monthName = "April";
						break;
				case 5: monthName = "May";
						break;
				case 6: monthName = "June";
						break;            
				case 7: monthName = "July";
						break;
				case 8: monthName = "August";
						break;
				case 9: monthName = "September";
						break;            
				case 10: monthName = "October";
						break;
				case 11: monthName = "November";
						break;
				case 12: monthName = "December";
						break;            
				}
			return monthName;
			}
		//=========================================================================================\\
		public static int getNumberDaysInMonth(DateTime date)
			{
			int noDays = 0;
			switch (date.Month) 
				{            
				case 1:noDays = 31;break;
				// February gets 29 days when the year divides by 4 with no remainder, so 2024
				// gives 29 and 2023 gives 28.
				case 2:int r = 0;Math.DivRem(date.Year, 4, out r);
					if (r == 0) noDays = 29;else noDays = 28;break;
				case 3:noDays = 31;break;            
				case 4:noDays = 30;break;
				case 5:noDays = 31;break;
				case 6:noDays = 30;break;            
				case 7:noDays = 31;break;
				case 8:noDays = 31;break;
				case 9:noDays = 30;break;            
				case 10:noDays = 31;break;
				case 11:noDays = 30;break;
				case 12:noDays = 31;break;            
				}
			return noDays;
			}
		//=========================================================================================\\
		public static DateTime getLastDayOfMonth(DateTime month)
			{
			// Builds a new date at midnight on the month's last day, so the time of day of the
			// input is dropped.
			return new DateTime(month.Year, month.Month, getNumberDaysInMonth(month));
			}
		//=========================================================================================\\
		public static string compareCharacters(string str)
			{
			// Removes every char found in the list, so "50% & more" becomes "50  more". A null
			// string throws at str.Length.
			if (funnyCharacters.Count == 0) setFunnyCharacters();
			StringBuilder vip = new StringBuilder();
			for (int i = 0;i < str.Length;i++)
				{
				if (!funnyCharacters.Contains(str[i])) vip.Append(str[i]);
				}
			return vip.ToString();
			}
		//=========================================================================================\\
		private static string splitNote(string inpNote, int inpLineNumber)
			{
			// Cuts the note into pieces of at most 45 characters. The first piece is numbered
			// inpLineNumber + 1, and each piece is ended by "\r". An empty note yields a single
			// empty numbered piece.
			List<string> converted = new List<string>();
			StringBuilder singleLine = new StringBuilder();
			string remains = inpNote;
			bool exit = false;
			int len = 0;
			do
				{
				// Each line is cut at the last blank within the first 45 characters; a shorter
				// note stays whole and a window without a blank is cut at 45 characters.
				len = remains.Length <= 45 ? remains.Length : remains.Substring(0, 45).LastIndexOf(" ");
				if (len <= 0) len = Math.Min(45, remains.Length);
				converted.Add(remains.Substring(0, len));
				remains = remains.Substring(len);
				// A remainder of exactly 45 characters goes through the loop once more, where it
				// is taken whole.
				if (remains.Length < 45)
					{
					if (remains.Length > 0) converted.Add(remains);
					exit = true;
					}
				} while (!exit);
			// a blank as wide as the line number indents the following lines
			StringBuilder blank = new StringBuilder();
			// For inpLineNumber 4, the pad is one space for the digit plus two more, so later
			// lines start with three spaces under "5. ".
			foreach (char ch in inpLineNumber.ToString())
				{
				blank.Append(" ");
				}
			blank.Append("  ");
			for (int i = 0;i < converted.Count;i++)
				{
				if (i.Equals(0))
					{
					singleLine.Append((inpLineNumber + 1).ToString() + ". " + converted[i] + "\r");
					}
				else
					{
					// The blank left at the cut starts the next piece, and Trim removes it here.
					// The first piece is not trimmed.
					singleLine.Append(blank.ToString() + converted[i].Trim() + "\r");
					}
				}
			// return single lines
			return singleLine.ToString();
			}
		public static string formatMillisToHourMinute(long millis)
			{
			// The hours are the total and are not reduced modulo 24, so 90,000,000 ms gives
			// "25.00" and 5,400,000 ms gives "01.30".
			TimeSpan ts = TimeSpan.FromMilliseconds(millis);
			return String.Format("{0:00}.{1:00}", (int)ts.TotalHours, ts.Minutes);
			}
		/// <summary>
		/// Format time int-array to String. 
		/// </summary>
		/// <param name="time">Integer-Array with the Time // Index 0 = hours // Index 1 = minutes.</param>
		/// <returns>A string that formats the time int-array in this way "hh.mm" = 12.30 e.g.</returns>
		public static string formatTime(int[] time)
			{
			// The hours are not padded, and the minutes are zero-padded only when they have one
			// digit: {12, 5} gives "12.05".
			string hours = time[0].ToString();
			string minutes = (time[1].ToString().Length == 1 ? "0" + time[1].ToString() : time[1].ToString());
			return hours + "." + minutes;
			}
		/// <summary>
		/// Function to add times.
		/// </summary>
		/// <param name="data">Int-array with Time as Integer-Array.</param>
		/// <param name="time">Time String "hh.mm".</param>
		/// <returns>Time Int-Array with the time added inside as Integer-Array.</returns>
		public static int[] getHours(int[] data, string time)
			{
			// A non-numeric part makes Convert.ToInt32 throw. Without a "." only the hours are
			// added, but the carry below still normalizes the minutes already in data.
			string[] temp = time.Split(new char[] { '.' });
			data[0] += Convert.ToInt32(temp[0]);
			if (temp.Length > 1)
				{
				// A single minute digit is read as tens, so "1.5" adds 1 hour and 50 minutes.
				data[1] += (temp[1].Length == 1 ? Convert.ToInt32(temp[1]) * 10 : Convert.ToInt32(temp[1]));
				}
			// data[1] / 60 is already integer division, so the Truncate leaves it unchanged. For
			// data {1, 40} and "2.30" the sums are {3, 70}, and the carry makes them {4, 10}.
			double dev = Math.Truncate((double)(data[1] / 60));
			data[0] += (int)dev;
			data[1] = data[1] - (int)dev * 60;
			// The array passed in is modified in place and the same array is returned.
			return data;
			}
		//=========================================================================================\\
		}
	}
