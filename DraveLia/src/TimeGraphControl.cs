/*
 * Plots time series on a WinForms control against a DateTime x axis and two float y axes, and
 * exports the data as images, text or an Excel chart. SetArea snaps the x window to round time
 * steps and rounds each y range so it splits into even ticks. Each Paint lays out the axes in
 * DrawGraphFeatures after CalculateTicks, plots seriesList with DrawPlotData while caching each
 * point's pixel position, then draws the cursor. Mouse handlers use those cached pixels to find
 * the nearest point for hover, cursor and zoom. Most members lock mutex, which is re-entrant on
 * one thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace DraveLia
{
	[ComVisible(false)]
	public partial class TimeGraphControl : UserControl
	{
		/// <summary>
		/// Raised by CalculateTicks when the chosen x label format changes while primary tick
		/// labels are on; the height reserved under the plot depends on that format, so a handler
		/// can lay out around it.
		/// </summary>
		public delegate void OnXLabelFormatChangeDelegate();
		public event OnXLabelFormatChangeDelegate OnXLabelFormatChange;
		[ComVisible(false)]
		public enum Axis { Primary, Secondary, Left = Primary, LEFT = Primary, left = Primary, Right = Secondary, right = Secondary };
		[ComVisible(false)]
		public enum LineStyle { Lines, Rectangles, LinesAndRectangles, NumberedMarkers, xDataLabels, Auto,
			None = Lines, SOLID = Lines, Point = LinesAndRectangles, Points = LinesAndRectangles};
		[ComVisible(false)]
		public enum xLabelType { TimeOnly, DateOnly, TimeAndDate };
		
		/// <summary>
		/// Tick length in multiples of the small font's line height; the spacing fields below use
		/// the same unit, so with a 12-pixel line a tickSize of 0.5 gives 6-pixel ticks.
		/// </summary>
		public float tickSize = 0.5f;
		public float tickLabelSpacing = 1.5f;
		public float axisLabelSpacing = 1.0f;
		public float titleSpacing = 1.5f;
		public string xLabel = "";
		public string yLabel = "";
		/// <summary>
		/// A non-empty title reserves titleSpacing title-font lines above the plot and an empty one
		/// half that; the title is also the first line of every text and Excel export.
		/// </summary>
		public string title = "Renvevik's Graph";
		/// <summary>
		/// Consulted only by the two SetArea overloads that take no y limits; when false those
		/// overloads leave this range as it is.
		/// </summary>
		public bool yPrimaryAutoScale = true;
		public bool ySecondaryAutoScale = true;
		public  bool showGrid = true;
		/// <summary>
		/// xPrimary and yPrimary show the bottom and left axes, xSecondary and ySecondary the top
		/// and right ones; a hidden axis gives its space back to the plot, and a hidden y axis also
		/// skips range rounding.
		/// </summary>
		public bool xPrimary = true;
		public bool yPrimary = true;
		public bool xPrimaryTickLabels = true;
		public bool yPrimaryTickLabels = true;
		public bool xSecondaryTickLabels = true;
		public bool ySecondaryTickLabels = true;
		public bool showLegend = false;
		public bool highlightOutline = false;
		public bool xSecondary = false;
		public bool ySecondary = false;
		/// <summary>
		/// Index of the series the cursor follows; -1 or an index past the end makes DrawCursor use
		/// series 0.
		/// </summary>
		public int displayCursorSeries = -1;
		/// <summary>
		/// Pixel height reserved for the bottom axis and width for the left axis, recomputed on
		/// every paint.
		/// </summary>
		public int xPrimaryHeight;
		public int yPrimaryWidth;
		/// <summary>
		/// Series and point under the mouse, set by the hover handler; DrawPlotData outlines that
		/// point with a larger box unless a drag or the cursor is active.
		/// </summary>
		public int highlightSeries = -1;
		public int highlightDataPoint = -1;
		public bool displayCursor = false;
		/// <summary>
		/// True only while this control raises mouseCursorEvent itself, so a handler can tell these
		/// calls from its own cursor changes.
		/// </summary>
		public bool settingCursor = false;
		/// <summary>
		/// Time the cursor tracks; DrawCursor marks the point of the cursor series whose pixel
		/// column is nearest to it.
		/// </summary>
		public DateTime timeCursor;
		/// <summary>
		/// A left-button drag starts a zoom selection only when this is true.
		/// </summary>
		public bool enableZooming;

		/// <summary>
		/// Default window is the hour before construction, kept until the first SetArea.
		/// </summary>
		public DateTime xMin = DateTime.Now.AddHours(-1);
		public DateTime xMax = DateTime.Now;
		public float yPrimaryMin = 0;
		public float yPrimaryMax = 10;
		public float ySecondaryMin = 0;
		public float ySecondaryMax = 10;

		/// <summary>
		/// Label decimal places, written by CalculateTicks from SelectApprTickInterval.
		/// </summary>
		public int yPrimaryDecimalPlaces { get; private set; } = 1;
		public int ySecondaryDecimalPlaces { get; private set; } = 1;
		/// <summary>
		/// Added to the left edge of the control before the y axis labels and title space.
		/// </summary>
		public int leftMargin = 0;	// space needed to left of left hand y-scale

		/// <summary>
		/// Only stores the flag; Paint and DrawGraphFeatures read it on the next paint, so a change
		/// shows after an Invalidate.
		/// </summary>
		[Description("Switches the background colour of the graph to black. " +
			"Text will be displayed in white.")]
		public bool BlackBackground
		{
			get { return  blackBackground; }
			set { blackBackground = value;  }
		}

		[Description("If true the grid lines will be visible on the graph")]
		public bool ShowGrid
		{
			get { return showGrid; }
			set { showGrid = value; }
		}

		/// <summary>
		/// Chosen by CalculateTicks from the window; it decides whether x labels show the time
		/// line, the day line or both.
		/// </summary>
		xLabelType xLabelFormat;
		public xLabelType XLabelFormat { get { return xLabelFormat; } }

		/// <summary>
		/// Built in the constructor from the current culture. XLabelDateTimeFormat renders the time
		/// line of each x label; XLabelDateFormat and XLabelTimeFormat render the day line.
		/// </summary>
		string XLabelDateTimeFormat;
		string XLabelDateFormat;
		string XLabelTimeFormat;
	

		[ComVisible(false)]
		public delegate void MouseMoveDelegate(Series series, DateTime x, float y, TimeGraphControl sender);
		public event MouseMoveDelegate mouseMoveEvent;


		[ComVisible(false)]
		public delegate void MouseCursorDelegate(bool cursorOn, DateTime x, float y, TimeGraphControl sender);

		public event MouseCursorDelegate mouseCursorEvent;

		[ComVisible(false)]
		public delegate void ZoomDelegate(DateTime xMin, DateTime xMax, float yMin, float yMax, TimeGraphControl sender);
		public event ZoomDelegate zoomEvent;

		
		/// <summary>
		/// Painting and hit testing iterate this list under mutex, so code that changes it directly
		/// should hold the same lock.
		/// </summary>
		public List<Series> seriesList;

		/// <summary>
		/// One sample. xPixel and yPixel cache where the last DrawPlotData put it and are what the
		/// mouse and cursor lookups compare; points before xMin are not updated and keep earlier
		/// values, zero if never plotted.
		/// </summary>
		public class Data
		{
			public DateTime x;
			public float y;
			public int xPixel;
			public int yPixel;
			public Data(DateTime x, float y)
			{
				this.x = x;
				this.y = y;
			}
		}

		/// <summary>
		/// A plotted line with its own pen and brush: the pen draws lines and point boxes, the
		/// brush the legend text. Add keeps data in ascending time order, which the column lookup
		/// relies on.
		/// </summary>
		public class Series
		{
			public Color color = Color.Red;
			public LineStyle lineStyle = LineStyle.Auto;
			public List<Data> data;
			public Pen pen;
			public SolidBrush brush;
			public string description;
			public Axis axis;

			/// <summary>
			/// Pen and brush are disposed by ClearPoints and Dispose, so a Series must not be drawn
			/// with after either runs.
			/// </summary>
			public Series(Color color, float lineWidth)
			{
				this.color = color;
				data = new List<Data>();
				pen = new Pen(color, lineWidth);
				brush = new SolidBrush(color);
			}
			public Series(Color color)
			{
				this.color = color;
				data = new List<Data>();
				pen = new Pen(color);
				brush = new SolidBrush(color);
			}
			public Series()
			{	data = new List<Data>();
				pen = new Pen(color);
				brush = new SolidBrush(color);
			}
			/// <summary>
			/// Appends when the new time is not earlier than the last, the usual in-order case.
			/// Otherwise it walks back to the last point not later than x and inserts after it, so
			/// equal times keep arrival order. Example: times 1, 3, 5 with x = 4 stop at 3 and give
			/// 1, 3, 4, 5; x = 0 runs i to -1 and inserts at the front.
			/// </summary>
			public void Add(DateTime x, float y)
			{
				if (data.Count == 0 || data[data.Count - 1].x <= x)
					data.Add(new Data(x, y));
				else
				{
					int i = data.Count - 1;
					while (i >= 0 && data[i].x > x)
						--i;
					data.Insert(i + 1, new Data(x, y));
				}
			}
		}

		/// <summary>
		/// Layout state written by CalculateTicks and DrawGraphFeatures each paint: ticksX and
		/// ticksY are interval counts, xToPixels is pixels per second, yToPixels and
		/// yToSecondaryPixels pixels per y unit, yMinorTick and ySecondaryTick the value step
		/// between y labels, and xTickLabelInterval the time step between x labels.
		/// </summary>
		int ticksY;
		int ticksYSecondary;
		int ticksX;
		float xToPixels;
		float yToPixels;
		float yMinorTick;
		float yToSecondaryPixels;
		float ySecondaryTick;
		TimeSpan xTickLabelInterval;
		SolidBrush blackBrush;
		SolidBrush whiteBrush;
		Pen blackPen;
		Pen whitePen;
		Pen redPen;
		Pen wideRedPen;
		Pen thinGrayPen;
		Pen cursorPen;
		Font titleFont;
		Font smallFont;
		/// <summary>
		/// Client area captured at the start of each paint; CalculateTicks sizes ticks from it and
		/// the bitmap exports take their size from it, so both reflect the last paint.
		/// </summary>
		Rectangle rectangle = new Rectangle();
		/// <summary>
		/// Plot rectangle inside the axes, rebuilt by DrawGraphFeatures; until the first paint its
		/// width is zero and every nearest-point lookup finds nothing.
		/// </summary>
		Rectangle graphArea = new Rectangle();
		/// <summary>
		/// Corners of the zoom box; the drag corner is clamped to graphArea.
		/// </summary>
		Point mouseDownPoint = new Point();
		Point mouseDragPoint = new Point();
		bool mouseDragActive = false;		// true if currently dragging mouse to select a zoom area
		bool blackBackground = false;
		/// <summary>
		/// Monitor locks re-enter on the same thread, so Paint, SetArea and the lookups can nest
		/// their locks; a lock held by another thread delays painting until it is released.
		/// </summary>
		public object mutex = new object();							// Used to prevent re-entry and invalid access to the graph

		public TimeGraphControl()
		{
			InitializeComponent();
			// With double buffering and AllPaintingInWmPaint the whole control is drawn in Paint
			// into an off-screen buffer, which is why Paint fills the background itself.
			this.DoubleBuffered = true;
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			whiteBrush = new SolidBrush(Color.White);
			blackBrush = new SolidBrush(Color.Black);
			blackPen =  new Pen(Color.Black);
			whitePen = new Pen(Color.White);
			redPen = new Pen(Color.Blue);
			wideRedPen = new Pen(Color.Blue, 2);
			thinGrayPen = new Pen(Color.LightGray);			// Used to draw gridlines
			cursorPen = new	Pen(Color.Black);			// Used to draw the zoom selection box
			cursorPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			titleFont = new	Font(FontFamily.GenericSansSerif,10,FontStyle.Regular);
			smallFont = new	Font(FontFamily.GenericSansSerif,8,FontStyle.Regular);
			seriesList = new List<Series>();

			// Day format used at the last x tick or when the window crosses a year: the culture's
			// short date pattern with each "tt" replaced by "aa".
			XLabelDateFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
			XLabelDateFormat = XLabelDateFormat.Replace("tt", "aa");
			// XLabelTimeFormat is that pattern with the first "aa" removed and '/', '-' and spaces
			// trimmed from its ends; for a pattern without "aa", such as "M/d/yyyy", it equals
			// XLabelDateFormat.
			if (XLabelDateFormat.Contains("aa"))
				XLabelTimeFormat = XLabelDateFormat.Remove(XLabelDateFormat.IndexOf("aa"), 2);
			else
				XLabelTimeFormat = XLabelDateFormat;
			XLabelTimeFormat = XLabelTimeFormat.Trim(new char[] { '/', '-', ' ' });
			// Time line of the x labels: the short time pattern with "tt" and ":ss" removed, so
			// "h:mm:ss tt" becomes "h:mm " and labels show hours and minutes only.
			XLabelDateTimeFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortTimePattern;
			XLabelDateTimeFormat = XLabelDateTimeFormat.Replace("tt", "");
			XLabelDateTimeFormat = XLabelDateTimeFormat.Replace(":ss", "");
		}

		/// <summary>
		/// Sets the window and primary y limits directly, ignoring both auto-scale flags. x is
		/// snapped by CalculateBoundaries and both y ranges are then rounded; the secondary range
		/// keeps its current limits apart from that rounding, which needs ySecondary on.
		/// </summary>
		public void SetArea(DateTime xMin, DateTime xMax, float yMin, float yMax)
		{
			this.xMin = xMin;
			this.xMax = xMax;
			this.yPrimaryMin = yMin;
			this.yPrimaryMax = yMax;
			CalculateBoundaries();
			RoundScalePrimaryY();
			RoundScaleSecondaryY();
		}

		/// <summary>
		/// Keeps the given x window, snapped, and recomputes each auto-scaled y range from only the
		/// points inside it.
		/// </summary>
		public void SetArea(DateTime xMin, DateTime xMax)
		{
			this.xMin = xMin;
			this.xMax = xMax;
			CalculateBoundaries();
			if (this.yPrimaryAutoScale)
				CalculatePrimaryYMinMax();
			if (this.ySecondaryAutoScale)
				CalculateSecondaryYMinMax();
		}

		/// <summary>
		/// Fits the x window to every point of every series, then rescales the auto-scaled y ranges
		/// to that window.
		/// </summary>
		public void SetArea()
		{
			AutoScale();

			if (this.yPrimaryAutoScale)
				CalculatePrimaryYMinMax();
			if (this.ySecondaryAutoScale)
				CalculateSecondaryYMinMax();
		}

		/// <summary>
		/// The starting candidate is the first point of the first series, or one hour before now if
		/// that series is empty; the scan then widens xMin and xMax over all series, so with an
		/// empty first series the window still includes that start. With no series the current
		/// window is only snapped.
		/// </summary>
		void AutoScale()
		{
			lock (mutex)
			{
				int seriesCount = seriesList.Count;

				if (seriesCount > 0)
				{
					int seriesDataCount = seriesList[0].data.Count;
					if (seriesDataCount > 0)
					{
						xMin = seriesList[0].data[0].x;
					}
					else
					{
						xMin = DateTime.Now.AddHours(-1);
					}
					xMax = xMin;

					foreach (Series series in seriesList)
					{
						int ii, count = series.data.Count;
						for (ii = 0; ii < count; ++ii)
						{
							if (series.data[ii].x < xMin)
								xMin = series.data[ii].x;
							if (series.data[ii].x > xMax)
								xMax = series.data[ii].x;
						}
					}
				}

				CalculateBoundaries();
			}
		}

		/// <summary>
		/// Snaps xMin down and xMax up to a step chosen from the unsnapped span: whole minutes up
		/// to 10 minutes, 5 minutes up to an hour, 10 minutes up to 3 hours, whole hours up to 48
		/// hours, whole days beyond. Example: 09:07:30 to 09:52:10 spans 44m40s, so xMin becomes
		/// 09:05:00 and xMax rounds up to 09:53:00 and then 09:55:00.
		/// </summary>
		void CalculateBoundaries()
		{
			lock (mutex)
			{
				TimeSpan span = xMax - xMin;

				if (span.TotalMinutes <= 10)
				{
					xMin = xMin.AddMilliseconds(-xMin.Millisecond);
					xMin = xMin.AddSeconds(-xMin.Second);
					xMax = xMax.AddMilliseconds(-xMax.Millisecond);
					if (xMax.Second != 0)
						xMax = xMax.AddSeconds(60 - xMax.Second);
				}
				else if (span.TotalMinutes <= 60)
				{
					xMin = xMin.AddMilliseconds(-xMin.Millisecond);
					xMin = xMin.AddSeconds(-xMin.Second);
					xMin = xMin.AddMinutes(-(xMin.Minute % 5));
					xMax = xMax.AddMilliseconds(-xMax.Millisecond);
					if (xMax.Second != 0)
						xMax = xMax.AddSeconds(60 - xMax.Second);
					if (xMax.Minute % 5 != 0)
						xMax = xMax.AddMinutes(5 - (xMax.Minute % 5));
				}
				else if (span.TotalMinutes <= 180)
				{
					xMin = xMin.AddMilliseconds(-xMin.Millisecond);
					xMin = xMin.AddSeconds(-xMin.Second);
					xMin = xMin.AddMinutes(-(xMin.Minute % 10));
					xMax = xMax.AddMilliseconds(-xMax.Millisecond);
					if (xMax.Second != 0)
						xMax = xMax.AddSeconds(60 - xMax.Second);
					if (xMax.Minute % 10 != 0)
						xMax = xMax.AddMinutes(10 - (xMax.Minute % 10));
				}
				else if (span.TotalHours <= 48)
				{
					xMin = xMin.AddMilliseconds(-xMin.Millisecond);
					xMin = xMin.AddSeconds(-xMin.Second);
					xMin = xMin.AddMinutes(-xMin.Minute);
					xMax = xMax.AddMilliseconds(-xMax.Millisecond);
					if (xMax.Second != 0)
						xMax = xMax.AddSeconds(60 - xMax.Second);
					if (xMax.Minute != 0)
						xMax = xMax.AddMinutes(60 - xMax.Minute);
				}
				else
				{
					xMin = xMin.AddMilliseconds(-xMin.Millisecond);
					xMin = xMin.AddSeconds(-xMin.Second);
					xMin = xMin.AddMinutes(-xMin.Minute);
					xMin = xMin.AddHours(-xMin.Hour);
					xMax = xMax.AddMilliseconds(-xMax.Millisecond);
					if (xMax.Second != 0)
						xMax = xMax.AddSeconds(60 - xMax.Second);
					if (xMax.Minute != 0)
						xMax = xMax.AddMinutes(60 - xMax.Minute);
					if (xMax.Hour != 0)
						xMax = xMax.AddHours(24 - xMax.Hour);
				}

				// If both ends land on the same instant, for example a single point on a boundary,
				// the window is widened an hour back so the pixel scales never divide by zero.
				if (xMin == xMax)
					xMin = xMin.AddHours(-1);
			}
		}

		/// <summary>
		/// Scans non-secondary series for the lowest and highest y among points inside the window.
		/// With series present but no point in the window the range falls back to 0 to 10; with no
		/// series the old limits are kept. The result is then rounded.
		/// </summary>
		void CalculatePrimaryYMinMax()
		{
			lock (mutex)
			{
				int seriesCount = seriesList.Count;

				if (seriesCount > 0)
				{
					yPrimaryMin = float.MaxValue;
					yPrimaryMax = float.MinValue;
					foreach (Series series in seriesList)
					{
						int ii, count = series.data.Count;

						if (series.axis != Axis.Secondary)
						{
							for (ii = 0; ii < count; ++ii)
							{
								if (series.data[ii].y < yPrimaryMin && series.data[ii].x >= xMin && series.data[ii].x <= xMax)
									yPrimaryMin = series.data[ii].y;
								if (series.data[ii].y > yPrimaryMax && series.data[ii].x >= xMin && series.data[ii].x <= xMax)
									yPrimaryMax = series.data[ii].y;
							}
						}
					}

					if (yPrimaryMin == float.MaxValue)
					{
						yPrimaryMin = 0;
					}
					if (yPrimaryMax == float.MinValue)
					{
						yPrimaryMax = 10;
					}
				}

				RoundScalePrimaryY();
			}
		}

		/// <summary>
		/// Same scan for series on the secondary axis; the result is rounded only when ySecondary
		/// is on.
		/// </summary>
		void CalculateSecondaryYMinMax()
		{
			lock(mutex)
			{
				int seriesCount = seriesList.Count;

				if (seriesCount > 0)
				{
					ySecondaryMin = float.MaxValue;
					ySecondaryMax = float.MinValue;
					foreach (Series series in seriesList)
					{
						int ii, count = series.data.Count;

						if (series.axis == Axis.Secondary)
						{
							for (ii = 0; ii < count; ++ii)
							{
								if (series.data[ii].y < ySecondaryMin && series.data[ii].x >= xMin && series.data[ii].x <= xMax)
									ySecondaryMin = series.data[ii].y;
								if (series.data[ii].y > ySecondaryMax && series.data[ii].x >= xMin && series.data[ii].x <= xMax)
									ySecondaryMax = series.data[ii].y;
							}
						}
					}
					if (ySecondaryMin == float.MaxValue)
					{
						ySecondaryMin = 0;
					}
					if (ySecondaryMax == float.MinValue)
					{
						ySecondaryMax = 10;
					}
				}

				RoundScaleSecondaryY();
			}
		}

		/// <summary>
		/// Rounds only while the axis is shown; a hidden axis keeps its exact limits for
		/// DrawGraphFeatures.
		/// </summary>
		public void RoundScalePrimaryY(bool extraPrecision = false)
		{
			if (yPrimary)
				RoundScaleY(ref yPrimaryMin, ref yPrimaryMax, extraPrecision);
		}

		public void RoundScaleSecondaryY(bool extraPrecision = false)
		{
			if (ySecondary)
				RoundScaleY(ref ySecondaryMin, ref ySecondaryMax, extraPrecision);
		}

		/// <summary>
		/// Each inner RoundScaleY(ref, ref) call binds to the private two-argument overload,
		/// because C# prefers an overload that needs no default argument, so this method does one
		/// scale, integer rounding and unscale rather than recursing. Example: 3.2 to 47.9 has diff
		/// 44.7, is divided by 5 to 0.64 and 9.58, rounded to 0 and 10, and multiplied back to 0
		/// and 50.
		/// </summary>
		public void RoundScaleY(ref float yMin, ref float yMax, bool extraPrecision = false)
		{
			// With extraPrecision, ranges below 20 are scaled ten times further before rounding.
			// Example: 0.12 to 0.43 is multiplied by 100 to 12 and 43, whose spread 31 grows to 32
			// so it divides by 4, giving 0.12 to 0.44 instead of the 0.1 to 0.5 produced without
			// it.
			const float PRECMULTIPLIER = 10f;

			float multiplier = 1f;
			float diff;

			// Large and small ranges are scaled into a convenient band, rounded and scaled back.
			// With extra precision the rounding is done to one more decimal place.

			if (extraPrecision)
				multiplier = PRECMULTIPLIER;

			lock (mutex)
			{
				diff = (yMax - yMin);

				// Each band's factor brings diff into roughly 4 to 20 scaled units (150 / 10 = 15,
				// 300 / 50 = 6), so integer rounding yields a handful of even ticks; diffs above
				// 200 million all use the top factor.
				if (diff > 200000000f)
				{
					yMin = yMin / 50000000f;
					yMax = yMax / 50000000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 50000000f;
					yMax = yMax * 50000000f;
				}
				else if (diff > 100000000f)
				{
					yMin = yMin / 10000000f;
					yMax = yMax / 10000000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 10000000f;
					yMax = yMax * 10000000f;
				}
				else if (diff > 20000000)
				{
					yMin = yMin / 5000000f;
					yMax = yMax / 5000000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 5000000f;
					yMax = yMax * 5000000f;
				}
				else if (diff > 10000000)
				{
					yMin = yMin / 1000000f;
					yMax = yMax / 1000000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 1000000f;
					yMax = yMax * 1000000f;
				}
				else if (diff > 2000000)
				{
					yMin = yMin / 500000f;
					yMax = yMax / 500000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 500000f;
					yMax = yMax * 500000f;
				}
				else if (diff > 1000000)
				{
					yMin = yMin / 100000f;
					yMax = yMax / 100000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 100000f;
					yMax = yMax * 100000f;
				}
				else if (diff > 200000)
				{
					yMin = yMin / 50000f;
					yMax = yMax / 50000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 50000f;
					yMax = yMax * 50000f;
				}
				else if (diff > 100000)
				{
					yMin = yMin / 10000f;
					yMax = yMax / 10000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 10000f;
					yMax = yMax * 10000f;
				}
				else if (diff > 20000)
				{
					yMin = yMin / 5000f;
					yMax = yMax / 5000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 5000f;
					yMax = yMax * 5000f;
				}
				else if (diff > 10000)
				{
					yMin = yMin / 1000f;
					yMax = yMax / 1000f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 1000f;
					yMax = yMax * 1000f;
				}
				else if (diff > 2000)
				{
					yMin = yMin / 500f;
					yMax = yMax / 500f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 500f;
					yMax = yMax * 500f;
				}
				else if (diff > 1000)
				{
					yMin = yMin / 100f;
					yMax = yMax / 100f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 100;
					yMax = yMax * 100;
				}
				else if (diff > 200)
				{
					yMin = yMin / 50f;
					yMax = yMax / 50f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 50;
					yMax = yMax * 50;
				}
				else if (diff > 100)
				{
					yMin = yMin / 10f;
					yMax = yMax / 10f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 10;
					yMax = yMax * 10;
				}
				else if (diff > 20)
				{
					yMin = yMin / 5f;
					yMax = yMax / 5f;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * 5;
					yMax = yMax * 5;
				}
				else if (diff == 0)	// handle if the max and min passed in are equal
				{
					// Equal limits give no range to scale by, so the size of the value picks the
					// pre-scale; after rounding they are still equal and are pushed one scaled
					// unit apart. Example: 25000 and 25000 become 25 and 25, then 24 and 26, then
					// 24000 and 26000; 5 and 5 become 4 and 6.
					if ((yMax >= 100000) || (yMax <= -100000))
					{	// If they are really large then pre scale the input
						yMax = yMax / 10000f;
						yMin = yMin / 10000f;
						RoundScaleY(ref yMin, ref yMax);
						// Situation where they were equal but both max and min were small
						if (yMin == yMax)
						{
							yMin = yMin - 1.0f;
							yMax = yMax + 1.0f;
						}
						yMax = yMax * 10000f;
						yMin = yMin * 10000f;
					}
					else if ((yMax >= 10000) || (yMax <= -10000))
					{	// If they are really large then pre scale the input
						yMax = yMax / 1000f;
						yMin = yMin / 1000f;
						RoundScaleY(ref yMin, ref yMax);
						// Situation where they were equal but both max and min were small
						if (yMin == yMax)
						{
							yMin = yMin - 1.0f;
							yMax = yMax + 1.0f;
						}
						yMax = yMax * 1000f;
						yMin = yMin * 1000f;
					}
					else if ((yMax >= 1000) || (yMax <= -1000))
					{	// If they are really large then pre scale the input
						yMax = yMax / 100f;
						yMin = yMin / 100f;
						RoundScaleY(ref yMin, ref yMax);
						// Situation where they were equal but both max and min were small
						if (yMin == yMax)
						{
							yMin = yMin - 1.0f;
							yMax = yMax + 1.0f;
						}
						yMax = yMax * 100f;
						yMin = yMin * 100f;
					}
					else
					{
						RoundScaleY(ref yMin, ref yMax);
						// Situation where they were equal but both max and min were small
						if (yMin == yMax)
						{
							yMin = yMin - 1.0f;
							yMax = yMax + 1.0f;
						}
					}
				}
				else if (diff < 0.0005)
				{
					yMin = yMin * (10000 * multiplier);
					yMax = yMax * (10000 * multiplier);
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * (0.0001f / multiplier);
					yMax = yMax * (0.0001f / multiplier);
				}
				else if (diff < 0.005)
				{
					// Small ranges are multiplied by a power of ten so the scaled diff is at least
					// 0.5, rounded to integers and multiplied back: 0.0012 to 0.0038 (diff 0.0026)
					// becomes 1.2 and 3.8, then 1 and 4, then 0.001 and 0.004.
					yMin = yMin * (1000 * multiplier);
					yMax = yMax * (1000 * multiplier);
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * (0.001F / multiplier);
					yMax = yMax * (0.001F / multiplier);
				}
				else if (diff < 0.05)
				{
					yMin = yMin * (100 * multiplier);
					yMax = yMax * (100 * multiplier);
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * (0.01F / multiplier);
					yMax = yMax * (0.01F / multiplier);
				}
				else if (diff < 0.5)
				{
					yMin = yMin * (10 * multiplier);
					yMax = yMax * (10 * multiplier);
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin * (0.1F / multiplier);
					yMax = yMax * (0.1F / multiplier);
				}
				else
				{
					// Ranges from 0.5 to 20 are rounded directly, or after a tenfold scale with
					// extraPrecision; 2.3 to 9.1 becomes 2 and 10, whose spread 8 already divides
					// by 4.
					yMin = yMin * multiplier;
					yMax = yMax * multiplier;
					RoundScaleY(ref yMin, ref yMax);
					yMin = yMin / multiplier;
					yMax = yMax / multiplier;
				}

				// Situation where they were equal but both max and min were small  (degenerate ranges)
				if (yMin == yMax)
				{
					yMin = yMin - 1.0f;
					yMax = yMax + 1.0f;
				}
			}
		}

		void RoundScaleY(ref float min, ref float max)
		{
			// Floor and ceiling mean the range only ever grows. When it must widen, the smallest
			// step wins, 4 beats 3 on a tie and 5 beats either. Example: spread 7 needs 2, 1 or 3
			// more for 3, 4 or 5, so it grows by 1 to 8; spread 11 needs 1, 1 or 4 and grows to
			// 12; spreads of 5 or less are left alone.
			double dMin = Math.Floor((double)min);
			double dMax = Math.Ceiling((double)max);

			min = (float)dMin;
			max = (float)dMax;

			// extend the range so that it divides evenly by 3, 4 or 5

			int spread = (int)max - (int)min;

			if (spread > 5)
			{
				int spreadM5 = spread % 5;
				int spreadM4 = spread % 4;
				int spreadM3 = spread % 3;
				if ((spreadM5 != 0) && (spreadM4 != 0) && (spreadM3 != 0))
				{
					spreadM5 = 5 - spreadM5;
					spreadM4 = 4 - spreadM4;
					spreadM3 = 3 - spreadM3;
					if (spreadM3 < spreadM4)
					{
						if (spreadM3 < spreadM5)
						{
							max = max + spreadM3;
						}
						else
						{
							max = max + spreadM5;
						}
					}
					else if (spreadM4 < spreadM5)
					{
						max = max + spreadM4;
					}
					else
					{
						max = max + spreadM5;
					}
				}
			}
		}

		/// <summary>
		/// The lock spans the clear and the add, so a paint on another thread never sees the list
		/// empty between them; the new series becomes the only one.
		/// </summary>
		public void SetPoints(List<DateTime> x, List<float> y, LineStyle lineStyle, Color color, string description)
		{
			lock (mutex)
			{
				ClearPoints();
				AddPoints(x, y, lineStyle, color, description);
			}
		}

		public void SetPoints(DateTime[] x, float[] y, LineStyle lineStyle, Color color, string description)
		{
			lock (mutex)
			{
				ClearPoints();
				AddPoints(x, y, lineStyle, color, description);
			}
		}

		/// <summary>
		/// Uses a line width of 1.
		/// </summary>
		public void AddPoints(List<DateTime> x, List<float> y, LineStyle lineStyle, Color color, string description)
		{
			AddPoints(x, y, lineStyle, color, 1, description);
		}

		/// <summary>
		/// Points pass through Series.Add, so unsorted input is stored in time order; y must hold
		/// at least x.Count values or indexing throws ArgumentOutOfRangeException.
		/// </summary>
		public void AddPoints(List<DateTime> x, List<float> y, LineStyle lineStyle, Color color, float lineWidth, string description)
		{
			lock (mutex)
			{
				Series s = new Series(color, lineWidth);
				s.color = color;
				s.pen = new Pen(color);
				s.description = description;
				s.lineStyle = lineStyle;
				s.data = new List<Data>(x.Count);
				for (int i = 0; i < x.Count; ++i)
					s.Add(x[i], y[i]);
				seriesList.Add(s);
			}
		}

		/// <summary>
		/// Adds an empty series so points can be appended later through seriesList[n].Add.
		/// </summary>
		public void AddPoints(LineStyle lineStyle, Color color, string description)
		{
			AddPoints(new List<DateTime>(), new List<float>(), lineStyle, color, description);
		}

		/// <summary>
		/// GetUpperBound(0) is the last index, so the inclusive loop visits every element of x; y
		/// must be at least as long.
		/// </summary>
		public void AddPoints(DateTime[] x, float[] y, LineStyle lineStyle, Color color, string description)
		{
			lock (mutex)
			{
				Series s = new Series(color);
				s.color = color;
				s.pen = new Pen(color);
				s.description = description;
				s.lineStyle = lineStyle;

				s.data = new List<Data>(x.GetUpperBound(0));
				for (int i = 0; i <= x.GetUpperBound(0); ++i)
					s.Add(x[i], y[i]);
				seriesList.Add(s);
			}
		}

		/// <summary>
		/// Disposes each series' pen and brush before dropping it, so Series references taken from
		/// the list earlier must not be drawn with afterwards.
		/// </summary>
		public void ClearPoints()
		{
			lock (mutex)
			{
				foreach (Series series in seriesList)
				{
					series.pen.Dispose();
					series.brush.Dispose();
				}
				seriesList.Clear();
			}
		}

		/// <summary>
		/// The new keyword hides Component.Dispose instead of overriding it, so this body runs only
		/// when called through a TimeGraphControl reference; disposal through IDisposable or a
		/// container reaches Dispose(bool) in the designer file instead.
		/// </summary>
		new public void Dispose()
		{
			blackPen.Dispose();
			whitePen.Dispose();
			redPen.Dispose();
			wideRedPen.Dispose();
			thinGrayPen.Dispose();
			cursorPen.Dispose();
			whiteBrush.Dispose();
			blackBrush.Dispose();
			smallFont.Dispose();
			titleFont.Dispose();

			foreach (Series series in seriesList)
			{
				series.pen.Dispose();
				series.brush.Dispose();
			}
			seriesList.Clear();
			base.Dispose();
		}

		#region Exports

		/// <summary>
		/// The image size comes from rectangle, the client area at the last paint.
		/// </summary>
		public void CopyBitmapToClipboard()
		{
			Bitmap bmp = ToBitmap(rectangle.Width, rectangle.Height);
			Clipboard.Clear();
			Clipboard.SetImage(bmp);
		}

		/// <summary>
		/// Calls the paint handler directly with a Graphics on the bitmap. Paint lays out against
		/// ClientRectangle, not the passed rectangle, so the drawing follows the control's current
		/// size while width and height only set the bitmap's dimensions.
		/// </summary>
		public Bitmap ToBitmap(int width, int height)
		{
			Bitmap image = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			Graphics graphics = Graphics.FromImage(image);
			Rectangle rect = new Rectangle(0, 0, width, height);
			PaintEventArgs pe = new PaintEventArgs(graphics, rect);
			TimeGraphControl_Paint(null, pe);
			return image;
		}

		/// <summary>
		/// The image is encoded as JPEG whatever extension is chosen in the dialog.
		/// </summary>
		public void SaveBitmapToFile()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Bitmap Files (*.bmp;*.jpg;*,jpeg;*.gif)|*.bmp;*.jpg;*,jpeg;*.gif|All files (*.*)|*.*" ;
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true ;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				Bitmap bmp = ToBitmap(rectangle.Width, rectangle.Height);
				bmp.Save(dlg.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
			}
		}

		public void ToStream(System.IO.Stream stream, int width, int height, System.Drawing.Imaging.ImageFormat format)
		{
			Bitmap bmp = ToBitmap(width, height);
			bmp.Save(stream, format);
		}

		/// <summary>
		/// The first line is the title, then a header row with the x label and description of each
		/// series, then one row per point index from firstPoint to the end of the longest series.
		/// Each series adds date, time and value fields, or three empty fields once it has run out,
		/// so rows line up by index, not by time. Example: series of 3 and 5 points give rows 0 to
		/// 4, and rows 3 and 4 start with three tabs.
		/// </summary>
		public string ToString(System.Globalization.DateTimeFormatInfo dateTimeFormatInfo, int firstPoint = 0)
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder(title + "\r\n");

			lock (mutex)
			{
				int index, count = seriesList.Count;
				int maxCount = 0;

				for (index = 0; index < count; ++index)
				{
					s.Append(xLabel + "\t" + seriesList[index].description + "\t");
					if (seriesList[index].data.Count > maxCount) maxCount = seriesList[index].data.Count;
				}

				s.Append("\r\n");
				for (int j = firstPoint; j < maxCount; ++j)
				{
					for (index = 0; index < count; ++index)
					{
						if (seriesList[index].data.Count > j)
						{
							DateTime dt = seriesList[index].data[j].x;
							string xstr = GetPointAsString(dateTimeFormatInfo, dt, seriesList[index], j);

							s.Append(xstr);
						}
						else
						{
							s.Append("\t\t\t");
						}
					}
					s.Append("\r\n");
				}
			}

			return s.ToString();
		}

		/// <summary>
		/// Formats the time with the given culture's short date and long time patterns and the
		/// value with digit grouping and up to ten decimals, as three tab-terminated fields; the
		/// value uses the current culture, not dateTimeFormatInfo.
		/// </summary>
		private string GetPointAsString(System.Globalization.DateTimeFormatInfo dateTimeFormatInfo, DateTime dt, Series ss, int dd)
		{
			DateTime dtSource = Convert.ToDateTime(dt, dateTimeFormatInfo);
			string ts = dtSource.ToString(dateTimeFormatInfo.ShortDatePattern);
			DateTime dtSourceOfTime = Convert.ToDateTime(dt, dateTimeFormatInfo);
			string tt = dtSourceOfTime.ToString(dateTimeFormatInfo.LongTimePattern);
			string tv = ss.data[dd].y.ToString("##,#######.##########");

			if (tv.EndsWith(".000000"))
			{
				tv = tv.Substring(0, tv.Length - 5);
			}
			else if (tv.EndsWith(".00000"))
			{
				tv = tv.Substring(0, tv.Length - 5);
			}

			return ts + "\t" + tt + "\t" + tv + "\t";
		}

		/// <summary>
		/// Clipboard calls throw while another process holds the clipboard, so a failure is retried
		/// once after 250 ms before the user is told.
		/// </summary>
		public void CopyDataToClipboard(System.Globalization.DateTimeFormatInfo dateTimeFormatInfo, int firstPoint = 0)
		{
			string s = ToString(dateTimeFormatInfo, firstPoint);
			try
			{
				Clipboard.Clear();
				Clipboard.SetText(s);
			}
			catch (Exception)
			{
				System.Threading.Thread.Sleep(250);
				try
				{
					Clipboard.Clear();
					Clipboard.SetText(s);
				}
				catch (Exception)
				{
					MessageBox.Show("Access to the clipboard failed. Please try again later.", "Unable to place data on the clipboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Writes the same layout as ToString but with "\n" line ends, always from the first point,
		/// and with dates in the installed UI culture. A failed write is reported for its row and
		/// writing carries on; only IOException is caught when the file is created.
		/// </summary>
		public void SaveDataToFile()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Text Files (*.txt)|*.txt|All files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				System.IO.StreamWriter sw = null;
				
				try
				{
					sw = new System.IO.StreamWriter(dlg.FileName);
				}
				catch (System.IO.IOException e)
				{
					MessageBox.Show(this, "Unable to save the file: " + e.Message ,"Bad Request", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				string str = title + "\n";

				lock (mutex)
				{
					int index, count = seriesList.Count;
					int maxCount = 0;

					for (index = 0; index < count; ++index)
					{
						str += xLabel + "\t" + seriesList[index].description + "\t";
						if (seriesList[index].data.Count > maxCount) maxCount = seriesList[index].data.Count;
					}

					str += "\n";
					try
					{
						sw.Write(str);
					}
					catch (System.IO.IOException e)
					{
						MessageBox.Show(this,"Unable to save the file: " + e.Message, "Bad Request", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					str = "";
					for (int j = 0; j < maxCount; ++j)
					{
						for (index = 0; index < count; ++index)
						{
							if (seriesList[index].data.Count > j)
							{
								DateTime dt = seriesList[index].data[j].x;
								str += GetPointAsString(System.Globalization.CultureInfo.InstalledUICulture.DateTimeFormat, dt, seriesList[index], j);
							}
							else
							{
								str += "\t\t\t";
							}
						}
						str += "\n";
						try
						{
							sw.Write(str);
						}
						catch (System.IO.IOException e)
						{
							MessageBox.Show(this, "Unable to save the file: " + e.Message, "Bad Request", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						str = "";
					}
				}

				try
				{
					sw.Close();
					sw.Dispose();
				}
				catch (System.IO.IOException e)
				{
					MessageBox.Show(this, "Unable to save the file: " + e.Message, "Bad Request", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Finds the longest series, puts the text table on the clipboard and pastes it at A1, then
		/// builds an XY scatter chart whose x values are the point times as OLE dates and whose y
		/// values are ranges of the pasted value columns. The chart is then moved onto the
		/// worksheet beside the data, and the clipboard is left empty.
		/// </summary>
		public void ExportDataToExcel(Microsoft.Office.Interop.Excel.Workbook workbook, Microsoft.Office.Interop.Excel.Worksheet worksheet, int insertColumns = 0)
		{
			int count = 0;
			lock (mutex)
			{
				DateTime min = DateTime.Now;
				DateTime max = min;
				foreach (Series series in seriesList)
				{
					if (series.data.Count > 0)
					{
						min = series.data[0].x;
						max = series.data[series.data.Count - 1].x;
						break;
					}
				}
				foreach (Series series in seriesList)
				{
					if (series.data.Count > count) count = series.data.Count;
					if (series.data.Count > 0)
					{
						if (series.data[0].x < min) min = series.data[0].x;
						if (series.data[series.data.Count - 1].x > max) max = series.data[series.data.Count - 1].x;
					}
				}
			}
			// Caps the export at the last 65,000 rows to stay within an older worksheet row limit.
			int firstPoint = 0;
			if (count > 65000)
			{
				if (MessageBox.Show("The information for this system cannot be saved in one worksheet - continue and save last 65,000 points?", "Data tabulation export", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					// Keeps the newest 65,000 indexes by skipping the first count - 65000 points
					// of every series; 70,000 points start the export at index 5,000.
					firstPoint = count - 65000;
					count = 65000;
				}
				else return;
			}
			if (count == 0)
			{
				MessageBox.Show("There is no data to be exported", "Data tabulation export", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
				return;
			}
			CopyDataToClipboard(System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat, firstPoint);
			
			worksheet.Paste(worksheet.Cells[1, 1], false);
			Clipboard.Clear();
			worksheet.Columns.AutoFit();
			lock (mutex)
			{
				// tabSkip is the sheet row of the first data value: one row per title line, then
				// the header row. Example: a one-line title gives 0 + 3 = 3, so rows 1 and 2 hold
				// title and header and data starts on row 3.
				int tabSkip = title.Split('\n').GetUpperBound(0) + 3;
				Chart chart = (Microsoft.Office.Interop.Excel.Chart)(workbook.Charts.Add(System.Reflection.Missing.Value,
				System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value));
				chart.ChartType = XlChartType.xlXYScatterLines;
				chart.HasLegend = seriesList.Count > 1;
				Microsoft.Office.Interop.Excel.SeriesCollection coll = (Microsoft.Office.Interop.Excel.SeriesCollection)(chart.SeriesCollection(System.Reflection.Missing.Value));
				string axisTitle1 = "";
				string axisTitle2 = "";
				for (int j = 0; j < seriesList.Count; ++j)
				{
					Microsoft.Office.Interop.Excel.Series coll1;

					// For the first entry the chart's existing first series is used; each later
					// entry adds a new one.
					if (j == 0) coll1 = (Microsoft.Office.Interop.Excel.Series)(chart.SeriesCollection(1));
					else coll1 = coll.NewSeries();
					// Each series occupies three pasted columns (date, time, value), so the values of
					// series j are in column 3 + 3j; its x values give date and time together.
					coll1.XValues = seriesList[j].data.ConvertAll(d => d.x.ToOADate()).Skip(firstPoint).ToArray();
					// Values span one row per exported point: with tabSkip 3, no skipped points
					// and 100 points, series 0 reads C3:C102 and series 1 uses column F.
					coll1.Values = (Microsoft.Office.Interop.Excel.Range)worksheet.get_Range(worksheet.Cells[tabSkip, 3 + (3 * j)],
						worksheet.Cells[tabSkip + seriesList[j].data.Count - firstPoint - 1, 3 + (3 * j)]);
					coll1.Name =  seriesList[j].description;
					coll1.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
					// Series with axis Primary go to Excel's primary value axis and all others to
					// the secondary; each axis title lists the descriptions of its series
					// separated by commas.
					if (seriesList[j].axis == Axis.Primary)
					{
						coll1.AxisGroup = XlAxisGroup.xlPrimary;
						if (axisTitle1 != "") axisTitle1 += ",";
						axisTitle1 += seriesList[j].description;
					}
					else
					{
						coll1.AxisGroup = XlAxisGroup.xlSecondary;
						if (axisTitle2 != "") axisTitle2 += ",";
						axisTitle2 += seriesList[j].description;
					}
				}
				Microsoft.Office.Interop.Excel.Axis axis;
				axis = (Microsoft.Office.Interop.Excel.Axis)chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlPrimary);
				axis.HasTitle = true;
				axis.AxisTitle.Text = axisTitle1;
				if (axisTitle2 != "")
				{
					axis = (Microsoft.Office.Interop.Excel.Axis)chart.Axes(XlAxisType.xlValue, XlAxisGroup.xlSecondary);
					axis.HasTitle = true;
					axis.AxisTitle.Text = axisTitle2;
				}
				axis = (Microsoft.Office.Interop.Excel.Axis)chart.Axes(XlAxisType.xlCategory, XlAxisGroup.xlPrimary);
				axis.HasTitle = true;
				axis.AxisTitle.Text = xLabel;
				axis.HasMajorGridlines = true;
				// Times only when the control's window lies within one calendar day, otherwise
				// day/month over time.
				if (xMin.Date == xMax.Date)
				{
					axis.TickLabels.NumberFormat = "hh:mm";
				}
				else
				{
					axis.TickLabels.NumberFormat = "dd/mm\nhh:mm";
				}
				chart.HasTitle = false;
				string chartTitle = chart.Name;
				// Spans the first data row across all pasted columns plus insertColumns; the chart
				// is placed at that row's top and just right of its last column.
				Microsoft.Office.Interop.Excel.Range titleRange = (Microsoft.Office.Interop.Excel.Range)(worksheet.get_Range(worksheet.Cells[tabSkip, 1 ],
					worksheet.Cells[tabSkip, (3 * seriesList.Count) + insertColumns ]));
				float top = (float)(double)(titleRange.Top);
				float left = (float)(double)(titleRange.Left) + (float)(double)(titleRange.Width);
				chart.Location(XlChartLocation.xlLocationAsObject, worksheet.Name);
				// Takes the chart just moved onto the sheet to be its last shape.
				worksheet.Shapes.Item(worksheet.Shapes.Count).Top = top;
				worksheet.Shapes.Item(worksheet.Shapes.Count).Left = left;
			}
		}

		#endregion
		
		// Draw the graph title and features onto a graphics object
		void DrawGraphFeatures(Graphics graphics)
		{
			// Lays out graphArea inside rectangle and draws border, title, axis titles, legend,
			// ticks, labels and gridlines; it also sets the pixel scales that DrawPlotData and the
			// lookups rely on, so each paint must run it first.
			lock (mutex)
			{
				Pen pGridLine;
				Brush brush;

				float ySmallHeight =  smallFont.GetHeight(graphics);
				float yTitleHeight = titleFont.GetHeight(graphics);

				float yAxisSpacing = axisLabelSpacing;
				float xAxisSpacing = axisLabelSpacing;
				if (highlightOutline)
					pGridLine = wideRedPen;
				else	// regular mode
					pGridLine = blackPen;
				brush = blackBrush;
				if (blackBackground)
				{
					pGridLine = whitePen;
					brush = whiteBrush;
				}

				// Empty or inverted ranges are reset here and written back to the fields, so the
				// scales below never divide by zero or turn negative: x becomes the last minute
				// and each y range 0 to 1.
				if (xMin >= xMax)
				{
					xMax = DateTime.Now;
					xMin = xMax.AddMinutes(-1);
				}
				if (yPrimaryMin >= yPrimaryMax)
				{
					yPrimaryMax = 1;
					yPrimaryMin = 0;
				}
				if (ySecondaryMin >= ySecondaryMax)
				{
					ySecondaryMax = 1;
					ySecondaryMin = 0;
				}
				
				// Runs first because it sets yPrimaryDecimalPlaces, used for the label widths
				// below, and xLabelFormat, used for the bottom axis height.
				CalculateTicks();

				string FormatString;
				float tickLabelSpacingCache = tickLabelSpacing;
				string xMinString, xMaxString;
				SizeF szfmin, szfmax;

				// Values of a million or more in size use NToString's exponent form; the leading
				// "0" of the format string is what selects it below.
				if ((yPrimaryMax >= 1000000) || (yPrimaryMin <= -1000000))
				{
					FormatString = "0.0E+0";
				}
				else
				{
					FormatString = "N" + yPrimaryDecimalPlaces;
				}

				if (FormatString.StartsWith("0"))
				{
					xMinString = NToString(yPrimaryMin, yPrimaryDecimalPlaces);
					xMaxString = NToString(yPrimaryMax, yPrimaryDecimalPlaces);
				}
				else
				{
					xMinString = yPrimaryMin.ToString(FormatString);
					xMaxString = yPrimaryMax.ToString(FormatString);
				}

				szfmin = graphics.MeasureString(xMinString, smallFont);
				szfmax = graphics.MeasureString(xMaxString, smallFont);

				// The left axis width comes from the wider of the min and max labels, in
				// small-font lines plus a quarter: a 36-pixel label with 12-pixel lines gives
				// 3.25. Labels between the two are not measured.
				if (szfmax.Width > szfmin.Width)
				{
					tickLabelSpacingCache = 0.25F + szfmax.Width / ySmallHeight;
				}
				else
				{
					tickLabelSpacingCache = 0.25F + szfmin.Width / ySmallHeight;
				}

				// graphArea is built from the edges inward: the top clears secondary x labels,
				// legend and title; the left clears leftMargin, y labels and y title; the right
				// keeps two tick label spacings plus room for secondary y labels; the bottom gives
				// up xPrimaryHeight.
				graphArea.X = rectangle.X + leftMargin;
				graphArea.Y = rectangle.Y;

				if (yPrimary)
					yPrimaryWidth = (int)((tickSize + tickLabelSpacingCache) * ySmallHeight);
				else
					yPrimaryWidth = 0;
				if (yLabel != "")
					yPrimaryWidth += (int)(yAxisSpacing * 1.5 * yTitleHeight);

				if (xSecondary)
					graphArea.Y += (int)((tickSize + tickLabelSpacing) * ySmallHeight);

				if (showLegend || seriesList.Count > 1)
					graphArea.Y += (int)((tickSize + tickLabelSpacing) * ySmallHeight * 0.5);
				if (title != "")
					graphArea.Y += (int)(titleSpacing * yTitleHeight);
				else
					graphArea.Y += (int)(0.5 * titleSpacing * yTitleHeight);
				graphArea.X += yPrimaryWidth;
				graphArea.Width = rectangle.Width - graphArea.X;
				graphArea.Height = rectangle.Height - graphArea.Y;
				graphArea.Width -= (int)(tickLabelSpacing * ySmallHeight * 2);
				if (ySecondary)
					graphArea.Width -= (int)((tickSize + tickLabelSpacing) * ySmallHeight );

				// The bottom axis needs two label lines for TimeAndDate, one otherwise, and only a
				// little more than the tick when its labels are off.
				if (xPrimary)
				{
					if (xPrimaryTickLabels)
					{
						if (xLabelFormat == xLabelType.TimeAndDate)
							xPrimaryHeight = (int)((tickSize + tickLabelSpacing) * ySmallHeight * 2);
						else
							xPrimaryHeight = (int)((tickSize + tickLabelSpacing) * ySmallHeight);
					}
					else
						xPrimaryHeight = (int)((tickSize + tickLabelSpacing * 0.25) * ySmallHeight);
				}
				else
					xPrimaryHeight = 0;
				if (xLabel != "")
					xPrimaryHeight += (int)(xAxisSpacing * yTitleHeight);

				graphArea.Height += -xPrimaryHeight;

				TimeSpan ts = xMax - xMin;
				// Pixels per second and per y unit across graphArea; a 600-pixel plot over one
				// hour gives 600 / 3600, about 0.167 pixels per second.
				xToPixels = (graphArea.Right - graphArea.Left) / (float)ts.TotalSeconds;
				yToPixels = (graphArea.Bottom - graphArea.Top) / (yPrimaryMax - yPrimaryMin);
				if (ySecondary)
					yToSecondaryPixels = (graphArea.Bottom - graphArea.Top) / (ySecondaryMax - ySecondaryMin);

				// Draw the rectangle we have available minus some border
				graphics.DrawRectangle(pGridLine, graphArea);

				// Draw Title

				StringFormat centredText = new StringFormat();
				centredText.Alignment = StringAlignment.Center;
				centredText.LineAlignment = StringAlignment.Near;
				if (title != "")
				{
					// The title sits titleSpacing lines above the plot, raised further when top
					// axis labels take that space.
					int y = (int)(graphArea.Top - titleSpacing * yTitleHeight);

					if (xSecondary)
						y -= (int)((tickSize + tickLabelSpacing) * ySmallHeight);

					graphics.DrawString(title, titleFont, brush, (graphArea.Right + graphArea.Left) / 2, y, centredText);

				}

				// Draw x title

				if (xLabel != "")
				{
					int y = (int)(graphArea.Bottom + (xAxisSpacing - 1.0) / 2 * yTitleHeight);

					if (xPrimary)
						y += (int)(tickLabelSpacing * ySmallHeight + tickSize * yTitleHeight);

					graphics.DrawString(xLabel, titleFont, brush, (graphArea.Right + graphArea.Left) / 2, y, centredText);
				}

				// Draw y title

				if (yLabel != "")
				{
					// Vertical text reads top to bottom; translating by the text's width and
					// rotating 180 degrees makes it read bottom to top in the left margin. The
					// transform is reset and the flag toggled off again because centredText is
					// reused below.
					centredText.FormatFlags |= StringFormatFlags.DirectionVertical;
					SizeF sizeF = graphics.MeasureString(yLabel, titleFont, rectangle.Width, centredText);
					graphics.TranslateTransform(sizeF.Width, (graphArea.Bottom + graphArea.Top) / 2);
					graphics.RotateTransform(180);
					graphics.DrawString(yLabel, titleFont, brush, 0, 0, centredText);
					graphics.ResetTransform();
					centredText.FormatFlags ^= StringFormatFlags.DirectionVertical;
				}

				// Draw legends

				if (showLegend || seriesList.Count > 1)
				{
					// Names of primary series run left to right from the left edge and secondary
					// ones right to left from the right edge, each in its series colour, just
					// above the plot.
					centredText.Alignment = StringAlignment.Near;
					int xPos = rectangle.X;
					foreach (Series series in seriesList)
					{
						if (series.axis != Axis.Secondary)
						{
							graphics.DrawString(series.description, smallFont, series.brush, xPos, (int)(graphArea.Top - tickLabelSpacing * ySmallHeight * 1.5), centredText);
							SizeF sFont = graphics.MeasureString(series.description, smallFont);
							xPos += sFont.ToSize().Width;
						}
					}
					centredText.Alignment = StringAlignment.Far;
					xPos = rectangle.Width;
					foreach (Series series in seriesList)
					{
						if (series.axis == Axis.Secondary)
						{
							graphics.DrawString(series.description, smallFont, series.brush, xPos, (int)(graphArea.Top - tickLabelSpacing * ySmallHeight * 1.5), centredText);
							SizeF sFont = graphics.MeasureString(series.description, smallFont);
							xPos -= sFont.ToSize().Width;
						}
					}
					centredText.Alignment = StringAlignment.Center;

				}

				// draw x ticks

				if (xTickLabelInterval.Ticks > 0)
				{
					// Draws ticksX + 1 labels from xMin. The last is set to xMax exactly, so the
					// integer division of the tick step cannot leave it short. Example: an hour
					// split into 4 gives 09:00, 09:15, 09:30, 09:45 and then 10:00.
					DateTime dtCurrent = xMin;
					int currentTick = 0;
					while (currentTick <= ticksX)
					{
						TimeSpan time = dtCurrent - xMax;
						string dayCur;
						// The day line uses XLabelTimeFormat, except at the last tick or when the
						// window crosses a year, where XLabelDateFormat is used.
						if (Math.Abs(time.TotalSeconds) > 1 && xMin.Year == xMax.Year)
						{
							dayCur = dtCurrent.ToString(XLabelTimeFormat);
						}
						else
						{
							dayCur = dtCurrent.ToString(XLabelDateFormat);
						}
						string timeCur = dtCurrent.ToString(XLabelDateTimeFormat);

						time = dtCurrent - xMin;
						int xCur = (int)(graphArea.Left + time.TotalSeconds * xToPixels);
						// Truncation can put the last tick one pixel left of the border; it is
						// moved onto it so it lines up and gets no gridline.
						if (graphArea.Right - xCur == 1)
							xCur = graphArea.Right;

						if (xPrimaryTickLabels && xPrimary)
						{
							graphics.DrawLine(pGridLine, xCur, graphArea.Bottom, xCur, (int)(graphArea.Bottom + tickSize * ySmallHeight));
							if (xLabelFormat == xLabelType.TimeAndDate)
							{
								graphics.DrawString(timeCur, smallFont, brush, xCur, (int)(graphArea.Bottom + tickLabelSpacing * ySmallHeight * 0.5), centredText);
								graphics.DrawString(dayCur, smallFont, brush, xCur, (int)(graphArea.Bottom + tickLabelSpacing * ySmallHeight * 1.5), centredText);
							}
							else if (xLabelFormat == xLabelType.DateOnly)
							{
								graphics.DrawString(dayCur, smallFont, brush, xCur, (int)(graphArea.Bottom + tickLabelSpacing * ySmallHeight * 0.5), centredText);
							}
							else if (xLabelFormat == xLabelType.TimeOnly)
							{
								graphics.DrawString(timeCur, smallFont, brush, xCur, (int)(graphArea.Bottom + tickLabelSpacing * ySmallHeight * 0.5), centredText);
							}
						}

						if (xSecondaryTickLabels && xSecondary)
						{
							// Top-axis ticks and labels mirror the bottom ones, stacked upward.
							graphics.DrawLine(pGridLine, xCur, graphArea.Top, xCur, (int)(graphArea.Top - tickSize * ySmallHeight));
							if (xLabelFormat == xLabelType.TimeAndDate)
							{
								graphics.DrawString(timeCur, smallFont, brush, xCur, (int)(graphArea.Top - tickLabelSpacing * ySmallHeight * 0.5), centredText);
								graphics.DrawString(dayCur, smallFont, brush, xCur, (int)(graphArea.Top - tickLabelSpacing * ySmallHeight * 1.5), centredText);
							}
							else if (xLabelFormat == xLabelType.TimeOnly)
							{
								graphics.DrawString(timeCur, smallFont, brush, xCur, (int)(graphArea.Top - tickLabelSpacing * ySmallHeight * 0.5), centredText);
							}
							else if (xLabelFormat == xLabelType.DateOnly)
							{
								graphics.DrawString(dayCur, smallFont, brush, xCur, (int)(graphArea.Top - tickLabelSpacing * ySmallHeight * 0.5), centredText);
							}
						}

						// Gridlines skip the border positions and stop a pixel short of each edge
						// so the border stays visible.
						if (showGrid && xCur != graphArea.Left && xCur != graphArea.Right)
							graphics.DrawLine(thinGrayPen, xCur, graphArea.Bottom - 1, xCur, graphArea.Top + 1);

						++currentTick;
						if (currentTick == ticksX)
							dtCurrent = xMax;
						else
							dtCurrent += xTickLabelInterval;
					}
				}

				// Draw the primary Y axis

				if (yPrimaryTickLabels && yPrimary)
				{
					// Labels run from the minimum in steps of yMinorTick while below the maximum;
					// float steps can drift, so the top label is handled after the loop.
					float yCur = yPrimaryMin;
					string yCurString;
					centredText.Alignment = StringAlignment.Far;

					while (yCur < yPrimaryMax)
					{
						// Near zero the label is a plain "0" so accumulated float error cannot
						// show as a tiny or negative value, except when the step is so small that
						// such a value is meaningful.
						if ((Math.Abs(yCur) < 0.00001) && (yMinorTick > 0.001)) // Allow cope with zero and small rounding errors
						{
							yCurString = "0";
						}
						else if (FormatString.StartsWith("0"))
						{
							yCurString = NToString(yCur, yPrimaryDecimalPlaces);
						}
						else
						{
							yCurString = yCur.ToString(FormatString);
						}

						int yAxis = (int)(graphArea.Bottom - (yCur - yPrimaryMin) * yToPixels);
						graphics.DrawLine(pGridLine, graphArea.Left, yAxis, (int)(graphArea.Left - tickSize * ySmallHeight), yAxis);
						graphics.DrawString(yCurString, smallFont, brush, (int)(graphArea.Left - tickSize * 1.5 * ySmallHeight), (int)(yAxis - ySmallHeight / 2), centredText);

						if (showGrid && yAxis != graphArea.Bottom && yAxis != graphArea.Top)
							graphics.DrawLine(thinGrayPen, graphArea.Left + 1, yAxis, graphArea.Right - 1, yAxis);

						yCur += yMinorTick;
					}

					// Catch any bits left past yPrimaryMax using a tolerance
					if (yCur - yPrimaryMax < yMinorTick * 0.5)
					{
						// The loop ends at or past the maximum; the top label is drawn only if it
						// overshot by less than half a step. Example: 0 to 10 in steps of 2.5 ends
						// at exactly 10 and draws it at the top; a drifted 9.9999 would already
						// have been drawn and leaves 12.4999, so nothing is doubled.
						yCur = yPrimaryMax;
						if ((Math.Abs(yCur) < 0.00001) && (yMinorTick > 0.001)) // Allow cope with zero and small rounding errors
						{
							yCurString = "0";
						}
						else if (FormatString.StartsWith("0"))
						{
							yCurString = NToString(yCur, yPrimaryDecimalPlaces);
						}
						else
						{
							yCurString = yCur.ToString(FormatString);
						}

						int yAxis = graphArea.Top;
						graphics.DrawLine(pGridLine, graphArea.Left, yAxis, (int)(graphArea.Left - tickSize * ySmallHeight), yAxis);
						graphics.DrawString(yCurString, smallFont, brush, (int)(graphArea.Left - tickSize * 1.5 * ySmallHeight), (int)(yAxis - ySmallHeight / 2), centredText);
					}
				}

				// draw secondary y ticks

				if (ySecondaryTickLabels && ySecondary)
				{
					float yCur = ySecondaryMin;
					string yCurString;
					centredText.Alignment = StringAlignment.Near;

					// The secondary axis picks its own format, reusing FormatString; unlike the
					// primary axis its label widths are not measured and it draws no gridlines.
					if ((ySecondaryMax >= 1000000) || (ySecondaryMin <= -1000000))
					{
						FormatString = "0.0E+0";
					}
					else
					{
						FormatString = "N" + ySecondaryDecimalPlaces;
					}

					while (yCur < ySecondaryMax)
					{
						if (Math.Abs(yCur) < 0.00001 && ySecondaryTick > 0.001)
						{
							yCurString = "0";
						}
						else if (FormatString.StartsWith("0"))
						{
							yCurString = NToString(yCur, ySecondaryDecimalPlaces);
						}
						else
						{
							yCurString = yCur.ToString(FormatString);
						}

						int yAxis = (int)(graphArea.Bottom - (yCur - ySecondaryMin) * yToSecondaryPixels);
						graphics.DrawLine(pGridLine, graphArea.Right, yAxis, (int)(graphArea.Right + tickSize * ySmallHeight), yAxis);
						graphics.DrawString(yCurString, smallFont, brush, (int)(graphArea.Right + tickSize * 1.5 * ySmallHeight), (int)(yAxis - ySmallHeight / 2), centredText);
						yCur += ySecondaryTick;
					}

					if (yCur - ySecondaryMax < ySecondaryTick * 0.5)
					{
						yCur = ySecondaryMax;
						if ((Math.Abs(yCur) < 0.00001) && (ySecondaryTick > 0.001)) // Allow cope with zero and small rounding errors
						{
							yCurString = "0";
						}
						else if (FormatString.StartsWith("0"))
						{
							yCurString = NToString(yCur, ySecondaryDecimalPlaces);
						}
						else
						{
							yCurString = yCur.ToString(FormatString);
						}

						int yAxis = graphArea.Top;
						graphics.DrawLine(pGridLine, graphArea.Right, yAxis, (int)(graphArea.Right + tickSize * ySmallHeight), yAxis);
						graphics.DrawString(yCurString, smallFont, brush, (int)(graphArea.Right + tickSize * 1.5 * ySmallHeight), (int)(yAxis - ySmallHeight / 2), centredText);
					}
				}
				centredText.Alignment = StringAlignment.Center;
			}
		}

		// Draws the tracking cursor
		void DrawCursor(Graphics graphics)
		{
			// Follows displayCursorSeries, or series 0 when it is unset or out of range, and takes
			// the point whose cached pixel column is nearest timeCursor. The crosshair and 4-pixel
			// box are drawn only when that point lies inside the plot. Paint runs DrawPlotData
			// first, so the cached pixels are current; mouseMoveEvent fires only when the chosen
			// series is the one set, not the fallback.
			lock (mutex)
			{
				if (displayCursor)
				{
					if (seriesList.Count == 0)
					{
						// With no series the cursor is switched off, so it does not reappear when
						// data is added later.
						displayCursor = false;
						return;
					}
					int ii = 0;
					if (displayCursorSeries != -1 && displayCursorSeries < seriesList.Count)
						ii = displayCursorSeries;
					int index;
					if (FindClosestDataPoint(timeCursor, ii, out index))
					{
						Series series = seriesList[ii];
						Data data = series.data[index];
						Pen pen;
						// With several series the crosshair takes the colour of the line it
						// follows; a single series uses redPen.
						if (seriesList.Count > 1)
							pen = series.pen;
						else
							pen = redPen;
						if (data.xPixel >= graphArea.Left && data.xPixel <= graphArea.Right
							&& data.yPixel >= graphArea.Top && data.yPixel <= graphArea.Bottom)
						{							
							DrawPointAlpha(graphics, series.pen, data.xPixel, data.yPixel);
							graphics.DrawLine(pen, data.xPixel, graphArea.Bottom, data.xPixel, graphArea.Top);
							graphics.DrawLine(pen, graphArea.Left, data.yPixel, graphArea.Right, data.yPixel);
							if (ii == displayCursorSeries && mouseMoveEvent != null)
							{	mouseMoveEvent(series, data.x, data.y, this);
							}
						}
					}
				}
			}
		}

		// Converts a floating point number into a significand with N + 1 decimal places and an exponent as text
		string NToString(float t, int N)
		{
			// Returns "0" for zero; any other value returns inside the first pass. The exponent is
			// floor(log10 |t|) and the significand is t over ten to that power, shown with N + 1
			// decimals. Example: 1234567 with N = 1 has exponent 6 and gives "1.23e+6"; 0.05 gives
			// "5.00e-2".
			double to_round = t;
			double acp = 0;
			while (to_round != acp)
			{
				float exp = (float)Math.Floor(Math.Log10(Math.Abs(t)));
				float Significand = t / (float)Math.Pow(10, exp);
				return Significand.ToString("F" + (N + 1)) + "e" + exp.ToString("+0;-#");
			}
			return "0";
		}

		// Calculates the number of ticks to use and what their values should be

		public void CalculateTicks()
		{
			// Picks tick counts for the x axis from the window span and for both y axes from their
			// ranges, sets label decimal places and chooses xLabelFormat. It sizes ticks from
			// rectangle, so it uses the last painted size.
			lock (mutex)
			{
				int maxDecimalPlaces = 5;
				int decimalPlaces;

				// calculate tick information, length, interval
				TimeSpan timer = xMax - xMin;

				// Under a minute and a half only the two ends are labelled; otherwise the span is
				// rounded to whole minutes, hours or days and the count is chosen for that number.
				// Example: 60 minutes on 600 pixels gives 6 intervals of 10 minutes.
				if (timer.TotalMinutes < 1.5)
				{
					ticksX = 1; // 1 tick at each end
				}
				else if (timer.TotalMinutes <= 180)
				{
					SelectApprTickInterval((float)Math.Round(timer.TotalMinutes), rectangle.Width, false, maxDecimalPlaces, out ticksX, out decimalPlaces);
				}
				else if (timer.TotalHours <= 48)
				{
					if (timer.TotalHours < 1.5)
						ticksX = 1;
					else
						SelectApprTickInterval((float)Math.Round(timer.TotalHours), rectangle.Width, false, maxDecimalPlaces, out ticksX, out decimalPlaces);
				}
				else
				{
					if (timer.TotalDays < 1.5)
						ticksX = 1;
					else
						SelectApprTickInterval((float)Math.Round(timer.TotalDays), rectangle.Width, false, maxDecimalPlaces, out ticksX, out decimalPlaces);
				}
				// The step is the exact span over the count, in ticks of 100 ns, so 60 minutes
				// over 6 gives exactly 10 minutes.
				xTickLabelInterval = new TimeSpan(timer.Ticks / ticksX);

				// If both limits of an axis and every y value plotted on it are whole numbers, its
				// labels get no decimals; points outside the window count too.
				bool checkIntegersPrimaryY = true;
				bool checkIntegersSecondaryY = true;

				// If the limits have been set as integers, and are still integers ensure that our incremental steps are integers too
				if (Math.Floor(yPrimaryMax) != yPrimaryMax || Math.Floor(yPrimaryMin) != yPrimaryMin)
					checkIntegersPrimaryY = false;

				if (Math.Floor(ySecondaryMax) != ySecondaryMax || Math.Floor(ySecondaryMin) != ySecondaryMin)
					checkIntegersSecondaryY = false;

				foreach (Series series in seriesList)
				{
					if (series.axis != Axis.Secondary)
					{
						if (checkIntegersPrimaryY)
						{
							foreach (Data data in series.data)
							{
								if (Math.Floor(data.y) != data.y)
								{
									checkIntegersPrimaryY = false;
									break;
								}
							}
						}
					}
					else
					{
						if (checkIntegersSecondaryY)
						{
							foreach (Data data in series.data)
							{
								if (Math.Floor(data.y) != data.y)
								{
									checkIntegersSecondaryY = false;
									break;
								}
							}
						}
					}
					
				}

				float diff = yPrimaryMax - yPrimaryMin;

				// For very large values the ticks are chosen on the range relative to the magnitude
				// of the maximum, allowing more decimal places the smaller that ratio is.

				if (yPrimaryMax >= 1000000)
				{
					// Example: max 2,500,000 and min 2,000,000 give magnitude 1,000,000 and ratio
					// 0.5, which allows 4 decimal places; the count is chosen for 0.5 while the
					// step is still the full diff over that count.
					double floorLog10 = Math.Floor(Math.Log10(yPrimaryMax));
					float magnitudeLog10 = (float)Math.Pow(10, floorLog10);

					float ratio = (diff / magnitudeLog10);

					if (ratio < 0.00001)
						maxDecimalPlaces = 7;
					else if (ratio < 0.0001)
						maxDecimalPlaces = 6;
					else if (ratio < 0.001)
						maxDecimalPlaces = 5;
					else
						maxDecimalPlaces = 4;

					SelectApprTickInterval(ratio, rectangle.Height, true, maxDecimalPlaces, out ticksY, out decimalPlaces);
					yPrimaryDecimalPlaces = decimalPlaces;
				}
				else
				{
					if (checkIntegersPrimaryY)
						maxDecimalPlaces = 0;
					else
						maxDecimalPlaces = 5;
					SelectApprTickInterval(diff, rectangle.Height, true, maxDecimalPlaces, out ticksY, out decimalPlaces);
					yPrimaryDecimalPlaces = decimalPlaces;
				}

				// Set after the primary call so it governs only the secondary axis below.
				if (checkIntegersSecondaryY)
					maxDecimalPlaces = 0;
				else
					maxDecimalPlaces = 5;

				// Value step between primary labels; a 0 to 10 range in 4 intervals gives 2.5.
				yMinorTick = diff / ticksY;

				diff = ySecondaryMax - ySecondaryMin;
				SelectApprTickInterval(diff, rectangle.Height, true, maxDecimalPlaces, out ticksYSecondary, out decimalPlaces);
				ySecondaryDecimalPlaces = decimalPlaces;

				ySecondaryTick = diff / ticksYSecondary;

				// how to decide xLabelFormat = date + time, date or time
				xLabelType lastFormat = xLabelFormat;
				// Time only when the window lies within today; day only when both ends fall on
				// midnight, as after day snapping; otherwise time over day.
				if (xMin.Date == xMax.Date && xMin.Date == DateTime.Now.Date)
					xLabelFormat = xLabelType.TimeOnly;
				else if (xMin.Hour == 0 && xMin.Minute == 0 && xMax.Hour == 0 && xMax.Minute == 0)
					xLabelFormat = xLabelType.DateOnly;
				else
					xLabelFormat = xLabelType.TimeAndDate;
				// Fires only on an actual change and only while bottom labels show, so handlers
				// see one call per switch.
				if (xLabelFormat != lastFormat && xPrimaryTickLabels && OnXLabelFormatChange != null)
					OnXLabelFormatChange();
			}
		}

		// Chooses how many tick intervals to divide a range into, trading the roundness of each
		// interval against the number of decimal places needed to show it and the space available.
		// Returns the number of intervals and the decimal places for their labels.
		void SelectApprTickInterval(float range, int pixels, bool verticalAxis, int maxDecimalPlaces, out int ticks, out int decimalPlaces)
		{
			// Every tick count from maxTicks down to 1 is tried with every allowed decimal count.
			// The error is how far tickCount steps rounded to that many places miss the range, as
			// a fraction of it, multiplied by (1 + places) cubed so decimals cost more, and on a
			// vertical axis divided by the count so more ticks win. Ties favour fewer decimals or
			// a step that is a multiple of five.
			double rangeAsDouble = range;
			if (rangeAsDouble == 0)	// no range available, return a single interval
			{
				ticks = 1;
				decimalPlaces = 0;
				return;
			}

			if (range < 0)
				range = -range;

			int maxTicks;
			// 5 ticks per 100 pixels vertically and 7 per 400 horizontally, clamped to 1..20; a
			// 300-pixel height allows 15 and a 600-pixel width 10.
			if (verticalAxis)
				maxTicks = 5 * pixels / 100;
			else
				maxTicks = 7 * pixels / 400;
			if (maxTicks > 20)
				maxTicks = 20;
			if (maxTicks < 1)
				maxTicks = 1;

			int minDecimalPlaces;
			// Smaller ranges need enough decimals to separate their ticks, from one below 1 up to
			// five below 0.0001, capped by maxDecimalPlaces.
			if (range < 0.0001f)
				minDecimalPlaces = 5;
			else if (range < 0.001f)
				minDecimalPlaces = 4;
			else if (range < 0.01f)
				minDecimalPlaces = 3;
			else if (range < 0.1f)
				minDecimalPlaces = 2;
			else if (range < 1f)
				minDecimalPlaces = 1;
			else
				minDecimalPlaces = 0;
			if (minDecimalPlaces > maxDecimalPlaces)
				minDecimalPlaces = maxDecimalPlaces;

			float bestError = float.MaxValue;
			float bestInterval = -1;
			int bestTicks = -1;
			int bestDecimalPlaces = -1;
			bool bestMultipleOfFive = false;
			bool bestInteger = false;

			// Example: a horizontal 60 on 600 pixels first takes 10 intervals of 6 with zero
			// error; 6 intervals of 10 tie at zero error and replace it because 10 is a multiple
			// of five and 6 is not, and later fives such as 15 do not replace a best that already
			// is one. Result: 6.
			for (int tickCount = maxTicks; tickCount >= 1; --tickCount)
			{
				for (int places = minDecimalPlaces; places <= maxDecimalPlaces; ++places)
				{
					float interval = range / tickCount;
					bool multipleOfFive = Math.Floor(interval / 5d) * 5d == interval;
					bool integer = Math.Floor((double)interval) == interval;
					float rounded = (float)Math.Round((double)interval, places);
					float error = Math.Abs(range - tickCount * rounded) / range;
					error *= (float)Math.Pow(1 + places, 3);
					if (verticalAxis)
						error /= tickCount;

					bool better = false;
					if (error < bestError)
					{
						better = true;
					}
					else if (error == bestError)
					{
						if (places < bestDecimalPlaces)
						{
							if (verticalAxis)
							{
								if (bestDecimalPlaces > 2 || tickCount > 3 || (multipleOfFive && !bestMultipleOfFive && !bestInteger && tickCount > 1))
									better = true;
							}
							else
								better = true;
						}
						else if (places == bestDecimalPlaces)
						{
							if (multipleOfFive && !bestMultipleOfFive && tickCount > 1 && bestInterval != 1 && (!bestInteger | integer))
								better = true;
						}
					}

					if (better)
					{
						bestError = error;
						bestTicks = tickCount;
						bestDecimalPlaces = places;
						bestInterval = interval;
						bestMultipleOfFive = multipleOfFive;
						bestInteger = integer;
					}
				}
			}

			ticks = bestTicks;
			decimalPlaces = bestDecimalPlaces;
		}

		int XLabelPixels(TimeSpan timeFormatted)
		{
			return 2;
		}

		private void DrawPlotData(Graphics graphics)
		{
			lock (mutex)
			{
				// Clipping to graphArea cuts lines at the border; the clip stays on the Graphics,
				// so the cursor drawn afterwards is clipped as well.
				graphics.Clip = new Region(graphArea);

				foreach (Series series in seriesList)
					DrawPlotData(graphics, series);
			}
		}

		// draw the timeseries data against its own y axis
		private void DrawPlotData(Graphics graphics, Series series)
		{
			lock (mutex)
			{
				float yMin;
				float yPlotRatio;

				bool alpha = false;

				// The highlight box is drawn only for the hovered series and only while neither a
				// drag nor the cursor is active.
				if (!mouseDragActive && !displayCursor && highlightSeries != -1 && highlightDataPoint != -1 && seriesList.Count > highlightSeries)
				{
					alpha = seriesList[highlightSeries] == series;
				}

				if (series.axis != Axis.Secondary)
				{
					yMin = yPrimaryMin;
					yPlotRatio = yToPixels;
				}
				else
				{
					yMin = ySecondaryMin;
					yPlotRatio = yToSecondaryPixels;
				}

				if (series.data.Count > 0)
				{
					TimeSpan dt = series.data[0].x - xMin;
					// Screen y grows downward, so a value is placed up from the bottom: with
					// graphArea.Y 30, height 300, yMin 0 and 30 pixels per unit, y = 4 maps to 30
					// + 300 - 120 = 210.
					int xCur = graphArea.X + (int)(dt.TotalSeconds * xToPixels);
					int yCur = graphArea.Y + (int)((graphArea.Bottom - graphArea.Top) - (series.data[0].y - yMin) * yPlotRatio);

					if (series.lineStyle == LineStyle.LinesAndRectangles || 
						series.lineStyle == LineStyle.Rectangles ||
						(series.lineStyle == LineStyle.Auto && series.data.Count <= 500))
						DrawPointRect(graphics, series.pen, xCur, yCur);

					int count = series.data.Count;

					for (int ii=0;ii<count;ii++)
					{
						Data _data = series.data[ii];
						// Points before xMin are skipped and keep their old cached pixels; later
						// points are all converted, even past xMax, so the lookups can match them.
						if (_data.x >= xMin)
						{
							dt = series.data[ii].x - xMin;
							int xNew = graphArea.X + (int)(dt.TotalSeconds * xToPixels);
							int yNew = graphArea.Y + (int)((graphArea.Bottom - graphArea.Top) - (_data.y - yMin) * yPlotRatio);

							// update these when we know new co-ords of the point
							_data.xPixel = xNew;
							_data.yPixel = yNew;

							// A segment is drawn when either end lies within a pixel of the plot
							// horizontally or it spans the plot, and either end lies within a
							// pixel vertically; the clip region trims whatever lies outside.
							if (
								(graphArea.Left - 1 <= xCur && graphArea.Right + 1 >= xCur) ||
								(graphArea.Left - 1 <= xNew && graphArea.Right + 1 >= xNew) ||
								(graphArea.Left - 1 >= xCur && graphArea.Right + 1 <= xNew)
								)
							{
								if ( // same for Y
									(graphArea.Top - 1 <= yCur && graphArea.Bottom + 1 >= yCur) ||
									(graphArea.Top - 1 <= yNew && graphArea.Bottom + 1 >= yNew)
									)
								{
									// An overflow while drawing one segment skips just that
									// segment.
									try
									{
										if (alpha && ii == highlightDataPoint) // highlight on the data point being examined
										{
											DrawPointAlpha(graphics, series.pen, xNew, yNew);
										}
										else
										{
											if (series.lineStyle == LineStyle.LinesAndRectangles ||
												series.lineStyle == LineStyle.Rectangles ||
												(series.lineStyle == LineStyle.Auto && series.data.Count <= 500))
												DrawPointRect(graphics, series.pen, xNew, yNew);
										}

										if (series.lineStyle == LineStyle.Auto ||
											series.lineStyle == LineStyle.LinesAndRectangles ||
											series.lineStyle == LineStyle.Lines)
											graphics.DrawLine(series.pen, xCur, yCur, xNew, yNew);
									}
									catch (OverflowException)
									{
									}
								}
							}

							// Advance to the next point...
							xCur = xNew;
							yCur = yNew;
						}
					}
				}
			}
		}

		/// <summary>
		/// Outlines a 2 by 2 box centred on the point, skipped when x or y is 1 or less.
		/// </summary>
		void DrawPointRect(Graphics graphics, Pen pen, int x, int y)
		{
			int iWidth, iHeight;

			iWidth = 2;
			iHeight = 2;

			if (x > 1 && y > 1)
				graphics.DrawRectangle(pen, x - 1, y - 1, iWidth, iHeight);
		}

		/// <summary>
		/// Same as DrawPointRect with a 4 by 4 box, used to mark the hovered or cursor point.
		/// </summary>
		void DrawPointAlpha(Graphics graphics, Pen pen, int x, int y)
		{
			int iWidth, iHeight;

			iWidth = 4;
			iHeight = 4;

			if (x > 1 && y > 1)
				graphics.DrawRectangle(pen, x - 2, y - 2, iWidth, iHeight);
		}

		/// <summary>
		/// Draw order matters: the features pass sets graphArea and the scales, DrawPlotData then
		/// caches the pixels DrawCursor reads, and the zoom box comes last so it sits on top. Data
		/// is not plotted for windows of 100 ms or less.
		/// </summary>
		void TimeGraphControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			lock (mutex)
			{
				rectangle = this.ClientRectangle;

				if (blackBackground)
					e.Graphics.FillRectangle(blackBrush, rectangle);
				else
					e.Graphics.FillRectangle(whiteBrush, rectangle);

				DrawGraphFeatures(e.Graphics);
				if ((xMax - xMin).TotalMilliseconds > 100)
					DrawPlotData(e.Graphics);
				DrawCursor(e.Graphics);
				
				if(mouseDragActive)
				{
					this.Update();
					DrawSelection(e.Graphics);
				}
			}
		}

		/// <summary>
		/// Layout depends on the client size, so every resize repaints.
		/// </summary>
		private void TimeGraphControl_Resize(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		// Finds the series and data point closest to the given time

		private bool GetDataPointPosition(DateTime x, out int i, out int k)
		{
			i = -1;
			k = -1;
			lock (mutex)
			{
				if (graphArea.Width > 0)
				{
					int xpix = (int)(graphArea.Left + (graphArea.Width * (x - xMin).TotalHours / (xMax - xMin).TotalHours));
					GetClosestDataPoint(xpix, out i, out k);
				}
			}
			if (i >= 0)
				return k >= 0;
			else
				return false;
		}

		/// <summary>
		/// Maps the time to a pixel column by its share of the window, then asks for that series'
		/// point nearest by column. Example: 09:30 in a 09:00 to 10:00 window on a plot starting at
		/// 50 and 600 wide gives column 350. Returns false before the first paint, when the column
		/// lies outside the plot, or when the index is past the end or the series is empty.
		/// </summary>
		public bool FindClosestDataPoint(DateTime x, int seriesNumber, out int dataPoint)
		{
			dataPoint = -1;
			lock (mutex)
			{
				if (graphArea.Width > 0)
				{
					int pixel = (int)(graphArea.Left
							+ (graphArea.Width * (x - xMin).TotalHours / (xMax - xMin).TotalHours));
					GetClosestDataPoint(pixel, seriesNumber, out dataPoint);
				}
			}
			if (seriesNumber >= 0)
				return dataPoint >= 0;
			else
				return false;
		}

		// find the data point of any series closest to a position on screen

		private bool GetClosestDataPoint(int xPixel, int yPixel, out int si, out int pi)
		{
			// Compares squared pixel distances of each series' nearest point; on a tie the earlier
			// series wins because the test is strict.
			float distance = -1;
			si = -1;
			pi = -1;
			lock (mutex)
			{
				if (graphArea.Width > 0)
				{
					if (graphArea.Contains(xPixel, yPixel))
					{
						for (int ii = 0; ii < seriesList.Count; ++ii)
						{
							if (GetClosestDataPoint(xPixel, yPixel, ii, out int pj))
							{
								Data data = seriesList[ii].data[pj];
								float dx = xPixel - data.xPixel;
								float dy = yPixel - data.yPixel;
								float newDistance = (dx * dx) + (dy * dy);
								if (distance < 0 || newDistance < distance)
								{
									distance = newDistance;
									si = ii;
									pi = pj;
								}
							}
						}
					}
				}
			}
			if (si >= 0)
				return pi >= 0;
			else
				return false;
		}

		// find the data point of any series closest to an x position on screen

		private bool GetClosestDataPoint(int xPixel, out int si, out int pi)
		{
			// Distance is horizontal only; on a tie the later series wins because the test allows
			// equality.
			float distance = -1;
			si = -1;
			pi = -1;
			lock (mutex)
			{
				if (graphArea.Width > 0)
				{
					if (graphArea.Contains(xPixel, graphArea.Top))
					{
						for (int ii = 0; ii < seriesList.Count; ++ii)
						{
							if (GetClosestDataPoint(xPixel, ii, out int pj))
							{
								Data data = seriesList[ii].data[pj];
								float dx = xPixel - data.xPixel;
								float newDistance = dx * dx;
								if (distance < 0 || newDistance <= distance)
								{
									distance = newDistance;
									si = ii;
									pi = pj;
								}
							}
						}
					}
				}
			}
			if (si >= 0)
				return pi >= 0;
			else
				return false;
		}

		// find the data point of one series closest to a position on screen

		private bool GetClosestDataPoint(int xPixel, int yPixel, int seriesNumber, out int pi)
		{
			// Scans every point's cached pixels, including ones not drawn in the last paint; equal
			// distances go to the later point. The caller must pass a valid series index.
			pi = -1;
			lock (mutex)
			{
				if (graphArea.Contains(xPixel, yPixel))
				{
					Series series = seriesList[seriesNumber];
					int count = series.data.Count;
					float distance = -1;
					for (int ii = 0; ii < count; ++ii)
					{
						Data data = series.data[ii];
						float dx = xPixel - data.xPixel;
						float dy = yPixel - data.yPixel;
						float newDistance = (dx * dx) + (dy * dy);
						if (distance < 0 || newDistance <= distance)
						{
							distance = newDistance;
							pi = ii;
						}
					}
				}
			}
			return pi >= 0;
		}

		private bool GetClosestDataPoint(int xPixel, int seriesNumber, out int pi)
		{
			// Relies on data being in time order, so cached columns do not decrease. It walks to
			// the first point at or right of the column and steps back if the previous one is
			// strictly closer. Example: columns 100, 120, 150 and target 130 stop at 150, and
			// since 10 is less than 20 the answer is the point at 120.
			pi = -1;
			lock (mutex)
			{
				if (graphArea.Width > 0)
				{
					if (graphArea.Contains(xPixel, graphArea.Top) && seriesList.Count > seriesNumber)
					{
						Series series = seriesList[seriesNumber];
						int count = series.data.Count;
						if (count > 0)
						{
							if (xPixel <= series.data[0].xPixel)
							{
								pi = 0;
							}
							else if (xPixel >= series.data[count - 1].xPixel)
							{
								pi = count - 1;
							}
							else
							{
								pi = 0;
								while (pi < count && series.data[pi].xPixel < xPixel)
									++pi;
								if (pi != 0 && xPixel - series.data[pi - 1].xPixel < series.data[pi].xPixel - xPixel)
									--pi;
							}
						}
					}
				}
			}
			return pi >= 0;
		}

		/// <summary>
		/// A right click places, moves or clears the cursor.
		/// </summary>
		private void TimeGraphControl_MouseClick(object sender, MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
				TimeGraphControl_MouseDownRight(sender, e);
		}

		private void TimeGraphControl_MouseMove(object sender, MouseEventArgs e)
		{
			lock (mutex)
			{
				// Hover tracking runs only when a mouseMoveEvent handler exists and the cursor is
				// off; each hit records the point for DrawPlotData's highlight, repaints and
				// reports the point to both events.
				MouseMoveDelegate mouseMove = mouseMoveEvent;
				if (mouseMove != null && !displayCursor)
				{
					if (GetClosestDataPoint(e.X, e.Y, out int si, out int pi))
					{
						DateTime x = seriesList[si].data[pi].x;
						float y = seriesList[si].data[pi].y;
						highlightSeries = si;
						highlightDataPoint = pi;
						mouseMoveEvent(seriesList[si], x, y, this);
						this.Invalidate();
						settingCursor = true;
						if (mouseCursorEvent != null)
							mouseCursorEvent(false, x, y, this);
						settingCursor = false;
					}
					else
					{
						highlightSeries = -1;
						highlightDataPoint = -1;
						// Away from every point the handler gets a null series and NaN.
						mouseMoveEvent(null, xMin, float.NaN, this);
					}
				}
				if (mouseDragActive)
				{
					// While dragging, the box corner follows the mouse but stays inside the plot.
					mouseDragPoint.X = e.X;
					mouseDragPoint.Y = e.Y;
					if (mouseDragPoint.X > graphArea.Right) mouseDragPoint.X = graphArea.Right;
					if (mouseDragPoint.X < graphArea.Left) mouseDragPoint.X = graphArea.Left;
					if (mouseDragPoint.Y > graphArea.Bottom) mouseDragPoint.Y = graphArea.Bottom;
					if (mouseDragPoint.Y < graphArea.Top) mouseDragPoint.Y = graphArea.Top;
					this.Invalidate();
				}
			}
		}

		// draws the zoom selection box

		private void DrawSelection(System.Drawing.Graphics graphics)
		{
			// Orders the two corners so the rectangle has non-negative width and height whichever
			// way the drag went.
			int left;
			int width;
			int top;
			int height;

			if (mouseDragPoint.X < mouseDownPoint.X)
			{
				left = mouseDragPoint.X;
				width = mouseDownPoint.X - mouseDragPoint.X;
			}
			else
			{
				left = mouseDownPoint.X;
				width = mouseDragPoint.X - mouseDownPoint.X;
			}
			if (mouseDragPoint.Y < mouseDownPoint.Y)
			{
				top = mouseDragPoint.Y;
				height = mouseDownPoint.Y - mouseDragPoint.Y;
			}
			else
			{
				top = mouseDownPoint.Y;
				height = mouseDragPoint.Y - mouseDownPoint.Y;
			}
			graphics.DrawRectangle(cursorPen, left, top, width, height);
		}

		private void TimeGraphControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Both corners start at the press point, so an immediate release gives an empty box.
			if (e.Button == System.Windows.Forms.MouseButtons.Left && enableZooming)
			{
				mouseDownPoint.X = e.X;
				mouseDownPoint.Y = e.Y;
				mouseDragPoint.X = e.X;
				mouseDragPoint.Y = e.Y;
				mouseDragActive = true;
			}
		}

		private void TimeGraphControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left && mouseDragActive)
			{
				// The release point is clamped to the plot like the drag corner and ends the drag.
				mouseDragPoint.X = e.X;
				mouseDragPoint.Y = e.Y;
				if (mouseDragPoint.X > graphArea.Right) mouseDragPoint.X = graphArea.Right;
				if (mouseDragPoint.X < graphArea.Left) mouseDragPoint.X = graphArea.Left;
				if (mouseDragPoint.Y > graphArea.Bottom) mouseDragPoint.Y = graphArea.Bottom;
				if (mouseDragPoint.Y < graphArea.Top) mouseDragPoint.Y = graphArea.Top;
				mouseDragActive = false;
				int x1, y1;
				int x2, y2;
				if (mouseDragPoint.X >= mouseDownPoint.X)
				{
					x1 = mouseDownPoint.X;
					x2 = mouseDragPoint.X;
				}
				else
				{
					x2 = mouseDownPoint.X;
					x1 = mouseDragPoint.X;
				}
				if (mouseDragPoint.Y >= mouseDownPoint.Y)
				{
					y1 = mouseDownPoint.Y;
					y2 = mouseDragPoint.Y;
				}
				else
				{
					y2 = mouseDownPoint.Y;
					y1 = mouseDragPoint.Y;
				}
				// A box of 5 pixels or less in either direction counts as a click and toggles the
				// cursor like a right click.
				if (x2 - x1 > 5 && y2 - y1 > 5 && graphArea.Width > 0)
				{
					DateTime newXmin, newXmax;
					float newYmin, newYmax;
					// The box becomes new limits by its share of graphArea. Example: a plot
					// starting at 50 and 600 wide over 09:00 to 10:00 with x1 = 200 gives 09:00
					// plus 3600 × 150 / 600 seconds, so 09:15; with top 30, height 300 and y 0 to
					// 100, y1 = 90 gives a max of 100 - 100 × 60 / 300 = 80. Edges on the border
					// keep the old limit exactly, and only the primary y range is zoomed.
					TimeSpan dt = xMax - xMin;
					if (x1 == graphArea.Left)
						newXmin = xMin;
					else
						newXmin = xMin.AddSeconds(dt.TotalSeconds * (x1 - graphArea.Left) / (graphArea.Width));
					if (x2 == graphArea.Right)
						newXmax = xMax;
					else
						newXmax = xMax.AddSeconds(-dt.TotalSeconds * (graphArea.Right - x2) / (graphArea.Width));
					if (y1 == graphArea.Top)
						newYmax = yPrimaryMax;
					else
						newYmax = yPrimaryMax - ((yPrimaryMax - yPrimaryMin) * (y1 - graphArea.Top) / (graphArea.Height));
					if (y2 == graphArea.Bottom)
						newYmin = yPrimaryMin;
					else
						newYmin = yPrimaryMin + ((yPrimaryMax - yPrimaryMin) * (graphArea.Bottom - y2) / (graphArea.Height));
					if (zoomEvent != null)
						zoomEvent(newXmin, newXmax, newYmin, newYmax, this);
					else
					{
						SetArea(newXmin, newXmax, newYmin, newYmax);
						this.Invalidate();
					}
				}
				else
					TimeGraphControl_MouseDownRight(sender, e);
			}
		}

		private void TimeGraphControl_MouseDownRight(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Moving a shown cursor to a new point first reports it off, already carrying the new
			// time, and then reports it on. A click outside the plot or with no point clears it
			// and reports off with y 0. The control repaints only when visibility or the cursor
			// time changed.
			lock (mutex)
			{
				bool displayCursorTemp = displayCursor;
				DateTime timeCursorTemp = timeCursor;

				if (graphArea.Contains(e.X, e.Y))
				{
					if (GetClosestDataPoint(e.X, e.Y, out int si, out int pi))
					{
						timeCursor = seriesList[si].data[pi].x;
						if (displayCursor && mouseCursorEvent != null)
						{
							settingCursor = true;
							mouseCursorEvent(false, timeCursor, seriesList[si].data[pi].y, this);
							settingCursor = false;
						}
						displayCursor = true;
						displayCursorSeries = si;
						if (mouseCursorEvent != null)
						{
							settingCursor = true;
							mouseCursorEvent(true, timeCursor, seriesList[si].data[pi].y, this);
							settingCursor = false;
						}
					}
					else
					{
						displayCursor = false;
						displayCursorSeries = -1;
					}
				}
				else
				{
					displayCursor = false;
					displayCursorSeries = -1;
				}
				if (mouseCursorEvent != null)
				{
					if (displayCursorTemp && !displayCursor)
						mouseCursorEvent(false, timeCursor, 0, this);
				}
				if (displayCursorTemp != displayCursor || timeCursorTemp != timeCursor)
					this.Invalidate();
			}
		}
	}
}
