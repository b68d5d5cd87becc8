using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace DraveLia {
	/// <summary>
	/// Graph control
	/// </summary>
	[ComVisibleAttribute(false)]
	public class GraphControl : System.Windows.Forms.UserControl {
		/// <summary>
		/// Sets whether to use x primary axis.
		/// </summary>
		public bool xPrimary = true;
		/// <summary>
		/// Sets whether to use x secondary axis.
		/// </summary>
		public bool xSecondary;
		/// <summary>
		/// Sets whether to use y primary axis.
		/// </summary>
		public bool yPrimary = true;
		/// <summary>
		/// Sets whether to use y secondary axis.
		/// </summary>
		public bool ySecondary;
		/// <summary>
		/// Sets whether to display a cursor.
		/// </summary>
		public bool displayCursor;
		/// <summary>
		/// Sets whether to enable zooming.
		/// </summary>
		public bool enableZooming;
		/// <summary>
		/// Specifies the cursor data point index.
		/// </summary>
		public int cursorDataPoint;
		private int xDecimals;
		private int yDecimals;
		/// <summary>
		/// Sets whether to display the legend.
		/// </summary>
		public bool showLegend;

		private int xTickCount;
		private int yTickCount;
		private float xScale;
		private float yScale;
		private float yScale2;
		private float xStep;
		private float yStep;
		private SolidBrush whiteBrush;
		private SolidBrush blackBrush;
		private Pen blackPen;
		private Pen bluePen;
		private Pen whitePen;
		private Pen dashedPen;
		private Pen gridPen;
		private Font labelFont;
		private Font smallFont;
		private System.Drawing.Rectangle clientArea;
		private System.Drawing.Rectangle graphArea;
		private Point zoomStartPoint;
		private Point zoomEndPoint;
		private bool draggingMouse;
		private bool blackBackground;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Sets whether to use a black background.
		/// </summary>
		[Description("Switches the background colour of the graph to black. Text will be displayed in white.")]
		public bool BlackBackground {
			get {
				return blackBackground;
			}
			set {
				blackBackground = value;
			}
		}
		/// <summary>
		/// Specifies the minimum number of ticks.
		/// </summary>
		public int minTicks = 2;
		/// <summary>
		/// Specifies the maximum number of ticks.
		/// </summary>
		public int maxTicks = 6;
		/// <summary>
		/// Specifies the tick size.
		/// </summary>
		public float tickSize = 0.5f;
		/// <summary>
		/// Specifies the tick label spacing specifier.
		/// </summary>
		public float tickLabelSpacing = 1.5f;
		/// <summary>
		/// Specifies the axis label spacing specifier.
		/// </summary>
		public float axisLabelSpacing = 1.5f;
		/// <summary>
		/// Specifies the title spacing specifier.
		/// </summary>
		public float titleSpacing = 1.5f;

		/// <summary>
		/// Specifies the x label.
		/// </summary>
		public string xLabel = "X";
		/// <summary>
		/// Specifies the y label.
		/// </summary>
		public string yLabel = "";
		/// <summary>
		/// Specifies the title.
		/// </summary>
		public string title = "Title";

		/// <summary>
		/// Sets whether to show grid lines.
		/// </summary>
		[Description("If true the grid lines will be visible on the graph")]
		public bool ShowGrid {
			get {
				return showGrid;
			}
			set {
				showGrid = value;
			}
		}
		/// <summary>
		/// Sets whether to show grid lines.
		/// </summary>
		public bool showGrid = true;
		/// <summary>
		/// Sets whether to use x primary tick labels.
		/// </summary>
		public bool xPrimaryTickLabels = true;
		/// <summary>
		/// Sets whether to use y primary tick labels.
		/// </summary>
		public bool yPrimaryTickLabels = true;
		/// <summary>
		/// Sets whether to use x secondary tick labels.
		/// </summary>
		public bool xSecondaryTickLabels = true;
		/// <summary>
		/// Sets whether to use y secondary tick labels.
		/// </summary>
		public bool ySecondaryTickLabels = true;
		/// <summary>
		/// Specifies the minimum value of x.
		/// </summary>
		public float xMin;
		/// <summary>
		/// Specifies the maximum value of x.
		/// </summary>
		public float xMax = 10;
		/// <summary>
		/// Specifies the minimum value of y.
		/// </summary>
		public float yMin;
		/// <summary>
		/// Specifies the maximum value of y.
		/// </summary>
		public float yMax = 10;

		/// <summary>
		/// The mutex.
		/// </summary>
		public object mutex = new object();

		/// <summary>
		/// Specifies the left margin of the control.
		/// </summary>
		public int leftMargin;
		/// <summary>
		/// Specifies the X primary height of the control.
		/// </summary>
		public int xPrimaryHeight;
		/// <summary>
		/// Specifies the Y primary width of the control.
		/// </summary>
		public int yPrimaryWidth;
		/// <summary>
		/// Specifies the delegate of the mouse move event.
		/// </summary>
		[ComVisibleAttribute(false)]
		public delegate void MouseMoveDelegate(float x, float y);
		/// <summary>
		/// Specifies the mouse move event.
		/// </summary>
		public event MouseMoveDelegate mouseMoveEvent;
		/// <summary>
		/// Specifies the delegate of the zoom event.
		/// </summary>
		[ComVisibleAttribute(false)]
		public delegate void ZoomDelegate(float xMin, float xMax, float yMin, float yMax);
		/// <summary>
		/// Specifies the zoom event.
		/// </summary>
		public event ZoomDelegate zoomEvent;
		/// <summary>
		/// Specifies the list of series.
		/// </summary>
		public List<Series> seriesList;
		/// <summary>
		/// Specifies the series class.
		/// </summary>
		[ComVisibleAttribute(false)]
		public class Series {
			/// <summary>
			/// Specifies the x series.
			/// </summary>
			public List<float> x;
			/// <summary>
			/// Specifies the y series.
			/// </summary>
			public List<float> y;
			/// <summary>
			/// Specifies the series color.
			/// </summary>
			public Color color = Color.Red;
			/// <summary>
			/// Specifies the pen.
			/// </summary>
			public Pen pen;
			/// <summary>
			/// Specifies the description.
			/// </summary>
			public string description;
			/// <summary>
			/// Specifies the line style.
			/// </summary>
			public LineStyle lineStyle = LineStyle.LinesAndRectangles;
			/// <summary>
			/// Creates a new series.
			/// </summary>
			/// <param name="color">the color</param>
			/// <param name="lineWidth">the line width</param>
			public Series(Color color, float lineWidth) {
				this.color = color;
				x = new List<float>();
				y = new List<float>();
				pen = new Pen(color, lineWidth);
			}
			/// <summary>
			/// Creats a new series.
			/// </summary>
			/// <param name="color">the color</param>
			public Series(Color color) {
				this.color = color;
				x = new List<float>();
				y = new List<float>();
				pen = new Pen(color);
			}
			/// <summary>
			/// Creates a new series with the default color.
			/// </summary>
			public Series() {
				x = new List<float>();
				y = new List<float>();
				pen = new Pen(color);
			}

		}
		/// <summary>
		/// Specifies the line style.
		/// </summary>
		[ComVisibleAttribute(false)]
		public enum LineStyle : int {
			/// <summary>
			/// lines only
			/// </summary>
			Lines = 0,
			/// <summary>
			/// rectanles only
			/// </summary>
			Rectangles = 1,
			/// <summary>
			/// lines and rectangles
			/// </summary>
			LinesAndRectangles = 2,
			None = Lines, Line = Lines, SOLID = Lines, Points = Rectangles, Point = LinesAndRectangles, Large = LinesAndRectangles
		}
		/// <summary>
		/// Creates a new GraphControl.
		/// </summary>
		public GraphControl() {
			InitializeComponent();
			DoubleBuffered = true;
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			whiteBrush = new SolidBrush(Color.White);
			blackBrush = new SolidBrush(Color.Black);
			blackPen = new Pen(Color.Black);
			whitePen = new Pen(Color.White);
			bluePen = new Pen(Color.Blue);
			gridPen = new Pen(Color.LightGray);

			dashedPen = new Pen(Color.Black);
			dashedPen.DashStyle = DashStyle.Dash;
			labelFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular);
			smallFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
			seriesList = new List<Series>();
		}
		/// <summary>
		/// Sets the are of the bounds of the graph.
		/// </summary>
		/// <param name="_xMin">new <see cref="xMin"/></param>
		/// <param name="_xMax">new <see cref="xMax"/></param>
		/// <param name="_yMin">new <see cref="yMin"/></param>
		/// <param name="_yMax">new <see cref="yMax"/></param>
		public void SetArea(float _xMin, float _xMax, float _yMin, float _yMax) {
			xMin = _xMin;
			xMax = _xMax;
			yMin = _yMin;
			yMax = _yMax;
			RoundScaleX();
			RoundScaleY();
		}
		/// <summary>
		/// Sets the area of the bounds of the graph based upon the specified data to <see cref="seriesList"/>.
		/// </summary>
		public void SetArea() {
			SetAreaX();
			SetAreaY();
		}
		/// <summary>
		/// Sets the area on the X axis only based upon the specified data to <see cref="seriesList"/>.
		/// </summary>
		private void SetAreaX() {
			// The loop runs at most once. With no series it does not run, and the existing bounds
			// are only rounded. When every series is empty, the bounds fall back to 0..10.
			lock(mutex) {
				int n = seriesList.Count;
				for (int i = 0; i < n; i++) {
					xMin = float.MaxValue;
					xMax = float.MinValue;
					foreach (Series series in seriesList) {
						int m = series.x.Count;
						for (int j = 0; j < m; j++) {
							if (series.x[j] < xMin)
								xMin = series.x[j];
							if (series.x[j] > xMax)
								xMax = series.x[j];
						}
					}
					if (xMin == float.MaxValue)
						xMin = 0;
					if (xMax == float.MinValue)
						xMax = 10;
					break; //pseudo-break to allow register allocation
				}
				RoundScaleX();
			}
		}
		/// <summary>
		/// Sets the area on the Y axis only based upon the specified data to <see cref="seriesList"/>.
		/// </summary>
		private void SetAreaY() {
			lock(mutex) {
				int n = seriesList.Count;
				for (int i = 0; i < n; i++) {
					yMin = float.MaxValue;
					yMax = float.MinValue;
					foreach (Series series in seriesList) {
						int m = series.y.Count;
						for (int j = 0; j < m; j++) {
							if (series.y[j] < yMin)
								yMin = series.y[j];
							if (series.y[j] > yMax)
								yMax = series.y[j];
						}
					}
					if (yMin == float.MaxValue)
						yMin = 0;
					if (yMax == float.MinValue)
						yMax = 10;
					break; //pseudo-break to allow register allocation
				}
				RoundScaleY();
			}
		}

		/// <summary>
		/// Rounds the scale of y.
		/// </summary>
		public void RoundScaleY() {
			RoundScale(ref yMin, ref yMax);
		}
		/// <summary>
		/// Rounds the scale of x.
		/// </summary>
		public void RoundScaleX() {
			RoundScale(ref xMin, ref xMax);
		}
		/// <summary>
		/// Rounds the scale.
		/// </summary>
		public void RoundScale(ref float yMin, ref float yMax) {
			lock(mutex) {
				float range = yMax - yMin;
				while (true) {
					double tmp = range;

					if (tmp > 2e8) {
						yMin /= 5e7f;
						yMax /= 5e7f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 5e7f;
						yMax *= 5e7f;
					} else if (range > 1e8) {
						yMin /= 1e7f;
						yMax /= 1e7f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 1e7f;
						yMax *= 1e7f;
					}
					else if (range > 2e7) {
						yMin /= 5e6f;
						yMax /= 5e6f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 5e6f;
						yMax *= 5e6f;
					}
					else if (range > 1e7) {
						yMin /= 1e6f;
						yMax /= 1e6f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 1e6f;
						yMax *= 1e6f;
					}
					else if (range > 2e6) {
						yMin /= 5e5f;
						yMax /= 5e5f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 5e5f;
						yMax *= 5e5f;
					}
					else if (range > 1e6) {
						yMin /= 1e5f;
						yMax /= 1e5f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 1e5f;
						yMax *= 1e5f;
					}
					else if (range > 2e5) {
						yMin /= 5e4f;
						yMax /= 5e4f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 5e4f;
						yMax *= 5e4f;
					}
					else if (range > 1e5) {
						yMin /= 1e4f;
						yMax /= 1e4f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 1e4f;
						yMax *= 1e4f;
					}
					else if (range > 2e4) {
						yMin /= 5e3f;
						yMax /= 5e3f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 5e3f;
						yMax *= 5e3f;
					}
					else if (range > 1e4) {
						yMin /= 1e3f;
						yMax /= 1e3f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 1e3f;
						yMax *= 1e3f;
					}
					else if (range > 2e3) {
						yMin /= 5e2f;
						yMax /= 5e2f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 5e2f;
						yMax *= 5e2f;
					}
					else if (range > 1e3) {
						yMin /= 1e2f;
						yMax /= 1e2f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 1e2f;
						yMax *= 1e2f;
					}
					else if (range > 2e2) {
						yMin /= 50;
						yMax /= 50;
						RoundOut(ref yMin, ref yMax);
						yMin *= 50;
						yMax *= 50;
					}
					else if (range > 1e2) {
						yMin /= 10;
						yMax /= 10;
						RoundOut(ref yMin, ref yMax);
						yMin *= 10;
						yMax *= 10;
					}
					else if (range > 20) {
						yMin /= 5;
						yMax /= 5;
						RoundOut(ref yMin, ref yMax);
						yMin *= 5;
						yMax *= 5;
					}
					else if (range == 0) {
						// round a single point
						RoundOut(ref yMin, ref yMax);
					}
					else if (range < 5e-4) {
						yMin *= 1e4f;
						yMax *= 1e4f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 1e-4f;
						yMax *= 1e-4f;
					}
					else if (range < 5e-3) {
						yMin *= 1e3f;
						yMax *= 1e3f;
						RoundOut(ref yMin, ref yMax);
						yMin *= 1e-3f;
						yMax *= 1e-3f;
					}
					else if (range < 0.05) {
						yMin *= 100;
						yMax *= 100;
						RoundOut(ref yMin, ref yMax);
						yMin *= 0.01f;
						yMax *= 0.01f;
					}
					else if (range < 0.5) {
						yMin *= 10;
						yMax *= 10;
						RoundOut(ref yMin, ref yMax);
						yMin *= 0.1f;
						yMax *= 0.1f;
					}
					else
						RoundOut(ref yMin, ref yMax);

					// if series is static
					if (yMin == yMax) {
						yMin -= 1;
						yMax += 1;
					}
					break; //pseudo-break to allow register allocation
				}
			}
		}
		private void RoundOut(ref float c, ref float e) {
			// Flooring the low end and ceiling the high end only ever widens the range, so the
			// data stays inside it.
			c = (float)Math.Floor(c);
			e = (float)Math.Ceiling(e);

			int i = (int)e - (int)c;
			while (i > 5) {
				int r5 = i % 5;
				int r4 = i % 4;
				int r3 = i % 3;
				if (r5 == 0 || r4 == 0 || r3 == 0)
					break;
				r5 = 5 - r5;
				r4 = 4 - r4;
				r3 = 3 - r3;
				if (r3 < r4)
					if (r3 < r5) {
						e += r3;
						return;
					} else {
						e += r5;
						return;
					}
				else
					if (r4 < r5) {
						e += r4;
						return;
					} else {
						e += r5;
						return;
					}
			}
		}

		/// <summary>
		/// Sets the specified points and style to <see cref="seriesList"/>.
		/// </summary>
		/// <param name="x">the x points list</param>
		/// <param name="y">the y points list</param>
		/// <param name="lineStyle">the line style</param>
		/// <param name="color">the color</param>
		/// <param name="description">the description</param>
		public void SetPoints(List<float> x, List<float> y, LineStyle lineStyle, Color color, string description) {
			ClearPoints();
			AddPoints(x, y, lineStyle, color, description);
		}
		/// <summary>
		/// Sets the specified points and style to <see cref="seriesList"/>.
		/// </summary>
		/// <param name="x">the x points list</param>
		/// <param name="y">the y points list</param>
		/// <param name="lineStyle">the line style</param>
		/// <param name="color">the color</param>
		/// <param name="lineWidth">the line width</param>
		/// <param name="description">the description</param>
		public void SetPoints(List<float> x, List<float> y, LineStyle lineStyle, Color color, float lineWidth, string description) {
			lock(mutex) {
				ClearPoints();
				AddPoints(x, y, lineStyle, color, lineWidth, description);
			}
		}
		/// <summary>
		/// Sets the specified points and style to <see cref="seriesList"/>.
		/// </summary>
		/// <param name="x">the x points list</param>
		/// <param name="y">the y points list</param>
		/// <param name="lineStyle">the line style</param>
		/// <param name="color">the color</param>
		/// <param name="description">the description</param>
		public void SetPoints(float[] x, float[] y, LineStyle lineStyle, Color color, string description) {
			lock(mutex) {
				ClearPoints();
				AddPoints(x, y, lineStyle, color, description);
			}
		}
		/// <summary>
		/// Adds the specified points and style to <see cref="seriesList"/> using a line width of 1.
		/// </summary>
		/// <param name="x">the x points list</param>
		/// <param name="y">the y points list</param>
		/// <param name="lineStyle">the line style</param>
		/// <param name="color">the color</param>
		/// <param name="description">the description</param>
		public void AddPoints(List<float> x, List<float> y, LineStyle lineStyle, Color color, string description) {
			AddPoints(x, y, lineStyle, color, 1, description);
		}
		/// <summary>
		/// Adds the specified points and style to <see cref="seriesList"/>.
		/// </summary>
		/// <param name="x">the x points list</param>
		/// <param name="y">the y points list</param>
		/// <param name="lineStyle">the line style</param>
		/// <param name="color">the color</param>
		/// <param name="lineWidth">the line width</param>
		/// <param name="description">the description</param>
		public void AddPoints(List<float> x, List<float> y, LineStyle lineStyle, Color color, float lineWidth, string description) {
			Monitor.Enter(mutex);
			try {
				Series series = new Series();
				series.color = color;
				series.pen = new Pen(color, lineWidth);
				series.description = description;
				series.lineStyle = lineStyle;
				// The caller's lists are stored by reference, so later changes to them appear on
				// the next paint.
				series.x = x;
				series.y = y;
				seriesList.Add(series);
			}
			finally {
				Monitor.Exit(mutex);
			}
		}
		/// <summary>
		/// Adds the specified points and style to <see cref="seriesList"/>.
		/// </summary>
		/// <param name="x">the x points array</param>
		/// <param name="y">the y points array</param>
		/// <param name="lineStyle">the line style</param>
		/// <param name="color">the color</param>
		/// <param name="description">the description</param>
		public void AddPoints(float[] x, float[] y, LineStyle lineStyle, Color color, string description) {
			Monitor.Enter(mutex);
			try {
				Series series = new Series();
				series.color = color;
				series.pen = new Pen(color);
				series.description = description;
				series.lineStyle = lineStyle;
				// The array overload copies the values into new lists.
				series.x = new List<float>(x.Length);
				series.y = new List<float>(y.Length);
				// can't use CopyTo :(
				for (int i = 0; i < x.Length; i++)
					series.x.Add(x[i]);
				for (int i = 0; i < y.Length; i++)
					series.y.Add(y[i]);
				seriesList.Add(series);
			}
			finally {
				Monitor.Exit(mutex);
			}
		}

		/// <summary>
		/// Clears the points.
		/// </summary>
		public void ClearPoints() {
			lock(mutex) {
				seriesList.Clear();
			}
		}
		/// <summary>
		/// Disposes the control.
		/// </summary>
		public new void Dispose() {
			blackPen.Dispose();
			whitePen.Dispose();
			bluePen.Dispose();
			gridPen.Dispose();
			dashedPen.Dispose();
			whiteBrush.Dispose();
			blackBrush.Dispose();
			labelFont.Dispose();
			smallFont.Dispose();
			seriesList.Clear();
			base.Dispose();
		}
		/// <summary>
		/// Copies the bitmap to the clip board.
		/// </summary>
		public void CopyBitmapToClipboard() {
			Bitmap bmp = ToBitmap(clientArea.Width, clientArea.Height);
			Clipboard.Clear();
			Clipboard.SetImage(bmp);
		}
		/// <summary>
		/// Converts the current graph to a <see cref="Bitmap"/>.
		/// </summary>
		/// <param name="width">the width</param>
		/// <param name="height">the height</param>
		/// <returns></returns>
		public Bitmap ToBitmap(int width, int height) {
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			Graphics gr = Graphics.FromImage(bmp);
			Rectangle rectangle = new System.Drawing.Rectangle(0, 0, width, height);
			PaintEventArgs e = new PaintEventArgs(gr, rectangle);
			GraphControl_Paint(null, e);
			return bmp;
		}
		/// <summary>
		/// Saves a bitmap to file.
		/// </summary>
		public void SaveBitmapToFile() {
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Jpeg Images (*.jpg)|*.jpg|Bitmap Images (*.bmp)|*.bmp|Gif Images (*.gif)|*.gif|All Files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() == DialogResult.OK) {
				Bitmap bmp = ToBitmap(clientArea.Width, clientArea.Height);
				// Always writes JPEG data, whichever filter was picked.
				bmp.Save(dlg.FileName, ImageFormat.Jpeg);
			}
		}
		/// <summary>
		/// Saves a bitmap to stream.
		/// </summary>
		/// <param name="stream">the stream</param>
		/// <param name="width">the width</param>
		/// <param name="height">the height</param>
		/// <param name="format">the image format</param>
		public void ToStream(Stream stream, int width, int height, ImageFormat format) {
			Bitmap bmp = ToBitmap(width, height);
			bmp.Save(stream, format);
		}
		/// <summary>
		/// Converts the data to a string.
		/// </summary>
		/// <returns>the data as a string</returns>
		public new string ToString() {
			// The format is the title line, then for each series a header of xLabel and
			// description, then tab-separated x and y rows, with a blank line between series.
			// Lines end with CRLF. Each row indexes y by x's index.
			string s = title + "\r\n";
			lock (mutex) {
				foreach (Series series in seriesList) {
					s += xLabel + "\t" + series.description + "\r\n";
					for (int i = 0; i < series.x.Count; i++) {
						s += series.x[i].ToString() + "\t" + series.y[i].ToString() + "\r\n";
					}
					s += "\r\n";
				}
			}
			return s;
		}
		/// <summary>
		/// Copies the data structure to clip board.
		/// </summary>
		public void CopyDataToClipboard() {
			string s = ToString();
			// The clipboard can be held briefly by another process, so a failure is retried once
			// after 250 ms before the error is shown.
			try {
				Clipboard.Clear();
				Clipboard.SetText(s);
			}
			catch (Exception) {
				Thread.Sleep(250);
				try {
					Clipboard.Clear();
					Clipboard.SetText(s);
				}
				catch (Exception) {
					MessageBox.Show("Unable to modify clipboard.", "Graph Control", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		/// <summary>
		/// Saves the data structure to a file.
		/// </summary>
		public void SaveDataToFile() {
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Comma Delimited Files (*.csv)|*.csv|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			string fileText = this.ToString();
			try {
				StreamWriter sw = new StreamWriter(dlg.FileName);
				sw.Write(fileText);
				sw.Close();
				sw.Dispose();
			}
			catch (IOException e) {
				MessageBox.Show(this, "Unable to save data to file \n" + e.Message, "Error Saving Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Exports the data to Excel.
		/// </summary>
		/// <param name="excelApp">the Excel application</param>
		public void ExportDataToExcel(Microsoft.Office.Interop.Excel.Application excelApp) {
			int rows = 0;
			while (true) {
				lock (mutex) {
					foreach (Series series in seriesList) {
						if (series.x.Count > rows)
							rows = series.x.Count;
					}
				}
				// Exports are capped at 65000 rows, and only after the user confirms. The loop
				// body runs once.
				if (rows > 65000) {
					if (MessageBox.Show("The dataset is too large to save all of it to Excel. Continue saving the first 65000 data points?", "Graph Control", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
						return;
					rows = 65000;
				}
				if (rows != 0)
					break; // pseudo-break to allow register allocation
				MessageBox.Show("No data to save.", "Graph Control", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
				return;
			}

			excelApp.Visible = false;
			try {
				Microsoft.Office.Interop.Excel.Workbook workbook = excelApp.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
				Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];
				// The data goes to the worksheet by pasting the tab-separated text at A1, so the
				// clipboard contents are replaced.
				CopyDataToClipboard();
				// http://support.microsoft.com/default.aspx?scid=kb;en-us;306022
				Thread.Sleep(100);
				worksheet.Paste(worksheet.Cells[1, 1]);
				Clipboard.Clear();

				// chart it
				// http://support.microsoft.com/default.aspx?scid=KB;EN-US;q302084&
				Microsoft.Office.Interop.Excel.Chart chart = (Microsoft.Office.Interop.Excel.Chart)workbook.Charts.Add(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

				// set up the chart
				chart.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlXYScatterSmoothNoMarkers;
				chart.HasLegend = false;
				chart.HasTitle = false;

				// map the x and y values into the chart
				Microsoft.Office.Interop.Excel.Series series = (Microsoft.Office.Interop.Excel.Series)chart.SeriesCollection(1);
				series.XValues = worksheet.get_Range(worksheet.Cells[4, 1], worksheet.Cells[4 + rows, 1]);
				series.Values = worksheet.get_Range(worksheet.Cells[4, 2], worksheet.Cells[4 + rows, 2]);
				series.Name = seriesList[0].description;

				// set up some axis titles
				Microsoft.Office.Interop.Excel.Axis extendedChartAxis = (Microsoft.Office.Interop.Excel.Axis)chart.get_Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlValue, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				extendedChartAxis.HasTitle = true;
				extendedChartAxis.AxisTitle.Text = seriesList[0].description;
				extendedChartAxis = (Microsoft.Office.Interop.Excel.Axis)chart.get_Axes(Microsoft.Office.Interop.Excel.XlAxisType.xlCategory, Microsoft.Office.Interop.Excel.XlAxisGroup.xlPrimary);
				extendedChartAxis.HasTitle = true;
				extendedChartAxis.AxisTitle.Text = xLabel;

				// store the worksheet in the chart (get rid of the chart sheet)
				string chartName = chart.Name;

				// get the cell immediately to the right of the headers
				Microsoft.Office.Interop.Excel.Range headerRange = worksheet.get_Range(worksheet.Cells[4, 1], worksheet.Cells[4, seriesList.Count + 2]);
				// position the chart immediately to the right of the worksheet with top at the specified range
				float top = (float)headerRange.Top;
				float left = (float)headerRange.Left + (float)headerRange.Width;
				chart.Location(Microsoft.Office.Interop.Excel.XlChartLocation.xlLocationAsObject, worksheet.Name);
				// After the chart is moved onto the worksheet, it is the last shape, so Count
				// addresses it.
				worksheet.Shapes.Item(worksheet.Shapes.Count).Top = top;
				worksheet.Shapes.Item(worksheet.Shapes.Count).Left = left;

				excelApp.Visible = true;
			}
			catch (System.Runtime.InteropServices.COMException e) {
				// A COM error whose message contains this code is reported as Excel having closed.
				if (e.Message.Contains("80080005"))
					MessageBox.Show(this, "Excel seems to have closed unexpectedly. You will have to start Excel again before being able to use this feature.", "Save to Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show(this, "An unknown error occurred while writing the data to Excel: " + e.Message, "Save to Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void DrawFrame(Graphics gr) {
			while (true) {
				float tickWidth = smallFont.GetHeight(gr);
				while (true) {
					float tickHeight = labelFont.GetHeight(gr);

					Pen pen = blackPen;
					Brush brush = blackBrush;
					if (blackBackground) {
						pen = whitePen;
						brush = whiteBrush;
					}
					// Must run before the label formats below, because it sets xDecimals and
					// yDecimals, and before the tick loops, which use xStep and yStep.
					FindTicks();
					float xLabelWidth = tickLabelSpacing;
					string xFormat;
					// Values of magnitude 1e6 or more switch to scientific notation with 2
					// decimals, so labels stay short.
					if (xMax >= 1e6 || xMin <= -1e6)
						xFormat = "E2";
					else
						xFormat = "F" + xDecimals.ToString();
					string yFormat;
					if (yMax >= 1e6 || yMin <= -1e6)
						yFormat = "E2";
					else
						yFormat = "F" + yDecimals.ToString();
					string tmp1 = yMin.ToString(yFormat);
					string tmp2 = yMax.ToString(yFormat);
					SizeF tmp1Length = gr.MeasureString(tmp1, smallFont);
					SizeF tmp2Length = gr.MeasureString(tmp2, smallFont);
					// The y tick label column is sized by the wider of the min and max labels. Its
					// width is measured in small-font line heights, plus a quarter line.
					if (tmp2Length.Width > tmp1Length.Width)
						xLabelWidth = 0.25f + tmp2Length.Width / tickWidth;
					else
						xLabelWidth = 0.25f + tmp1Length.Width / tickWidth;
					// Layout is taken from the control's ClientRectangle even when painting into a
					// bitmap of another size.
					graphArea.X = this.ClientRectangle.X + leftMargin;
					graphArea.Y = this.ClientRectangle.Y;
					if (yPrimary) {
						yPrimaryWidth = (int)((tickSize + xLabelWidth) * tickWidth);
					} else
						yPrimaryWidth = 0;

					if (yLabel != "")
						yPrimaryWidth += (int)(axisLabelSpacing * tickHeight);
					if (xSecondary)
						graphArea.Y += (int)((tickSize + tickLabelSpacing) * tickWidth);
					if (showLegend || seriesList.Count > 1)
						graphArea.Y += (int)((tickSize + tickLabelSpacing) * tickWidth * 0.5);
					if (title != "")
						graphArea.Y += (int)(titleSpacing * tickHeight);
					else
						graphArea.Y += (int)(0.5 * titleSpacing * tickHeight);

					graphArea.X += yPrimaryWidth;
					graphArea.Width = this.ClientRectangle.Width - graphArea.X;
					graphArea.Height = this.ClientRectangle.Height - graphArea.Y;
					graphArea.Width -= (int)(tickLabelSpacing * tickWidth * 2);
					if (ySecondary)
						graphArea.Width -= (int)((tickSize + tickLabelSpacing) * tickWidth);
					if (xPrimary) {
						if (xPrimaryTickLabels)
							xPrimaryHeight = (int)((tickSize + tickLabelSpacing) * tickWidth);
						else
							xPrimaryHeight = (int)((tickSize + 0.25 * tickLabelSpacing) * tickWidth);
					} else
						xPrimaryHeight = 0;
					if (xLabel != "")
						xPrimaryHeight += (int)(axisLabelSpacing * tickHeight);
					graphArea.Height -= xPrimaryHeight;
					// The scales are pixels per data unit and are only valid after graphArea is
					// final. The data drawing and zoom mapping rely on them.
					xScale = graphArea.Width / (xMax - xMin);
					yScale = graphArea.Height / (yMax - yMin);
					if (ySecondary)
						yScale2 = graphArea.Height / (yMax - yMin);

					gr.DrawRectangle(pen, graphArea);

					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Near;
					if (title != "") {
						int y = (int)(graphArea.Y - titleSpacing * tickHeight);
						if (xSecondary)
							y -= (int)((tickSize + tickLabelSpacing) * tickWidth);
						gr.DrawString(title, labelFont, brush, (graphArea.Right + graphArea.Left) / 2, y, stringFormat);
					}
					if (xLabel != "") {
						int y = (int)(graphArea.Bottom + (axisLabelSpacing - 1) / 2 * tickHeight);
						if (xPrimary)
							y += (int)(tickLabelSpacing * tickWidth + tickSize * tickHeight);
						gr.DrawString(xLabel, labelFont, brush, (graphArea.Right + graphArea.Left) / 2, y, stringFormat);
					}
					if (yLabel != "") {
						int x = (int)(graphArea.Left - (axisLabelSpacing - 1) / 2 * tickHeight);
						if (yPrimary)
							x -= (int)(tickLabelSpacing * tickWidth + tickSize * tickHeight);
						// Vertical text rotated by 180 degrees reads from bottom to top. The XOR
						// afterwards clears the flag just set, so the tick labels are drawn
						// horizontally.
						stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
						SizeF strLen = gr.MeasureString(yLabel, labelFont, this.ClientRectangle.Width, stringFormat);
						gr.TranslateTransform(strLen.Width, (float)((graphArea.Bottom + graphArea.Top) / 2));
						gr.RotateTransform(180);
						gr.DrawString(yLabel, labelFont, brush, 0, 0, stringFormat);
						gr.ResetTransform();
						stringFormat.FormatFlags ^= StringFormatFlags.DirectionVertical;
					}
					float tmp = xMin;
					while (tmp < xMax) {
						string str;
						// Prints exactly "0" when an accumulated tick value lands a tiny float
						// residue away from zero, such as 1e-8. Without it that residue would
						// print as a negative zero or in scientific notation.
						if (Math.Abs(tmp) < 0.00001 && xStep > 0.001) {
							str = "0";
						} else {
							str = tmp.ToString(xFormat);
						}
						int x = (int)(graphArea.Left + (tmp - xMin) * xScale);
						if (xPrimary) {
							gr.DrawLine(pen, x, graphArea.Bottom, x, (int)(graphArea.Bottom + tickSize * tickWidth));
							gr.DrawString(str, smallFont, brush, x, (int)(graphArea.Bottom + tickLabelSpacing * tickWidth * 0.5), stringFormat);
						}
						if (xSecondary) {
							gr.DrawLine(pen, x, graphArea.Top, x, (int)(graphArea.Top - tickSize * tickWidth));
							gr.DrawString(str, smallFont, brush, x, (int)(graphArea.Top - tickLabelSpacing * tickWidth), stringFormat);
						}
						if (showGrid && x != graphArea.Left && x != graphArea.Right)
							gr.DrawLine(gridPen, x, graphArea.Bottom - 1, x, graphArea.Top + 1);
						tmp += xStep;
					}
					// Repeated float addition of xStep can stop just short of xMax and skip the
					// last tick. This draws the final tick pinned to the right edge when the loop
					// overran xMax by less than half a step.
					if (tmp - xMax < xStep * 0.5) {
						tmp = xMax;
						string str;
						if (Math.Abs(tmp) < 0.00001 && xStep > 0.001) {
							str = "0";
						} else {
							str = tmp.ToString(xFormat);
						}
						int x = graphArea.Right;
						if (xPrimary) {
							gr.DrawLine(pen, x, graphArea.Bottom, x, (int)(graphArea.Bottom + tickSize * tickWidth));
							gr.DrawString(str, smallFont, brush, x, (int)(graphArea.Bottom + tickLabelSpacing * tickWidth * 0.5), stringFormat);
						}
						if (xSecondary) {
							gr.DrawLine(pen, x, graphArea.Top, x, (int)(graphArea.Top - tickSize * tickWidth));
							gr.DrawString(str, smallFont, brush, x, (int)(graphArea.Top - tickLabelSpacing * tickWidth), stringFormat);
						}
					}

					tmp = yMin;
					stringFormat.Alignment = StringAlignment.Far;
					while (tmp < yMax) {
						string str;
						if (Math.Abs(tmp) < 0.00001 && yStep > 0.001) {
							str = "0";
						} else {
							str = tmp.ToString(yFormat);
						}
						int y = (int)(graphArea.Bottom - (tmp - yMin) * yScale);
						if (yPrimary) {
							gr.DrawLine(pen, graphArea.Left, y, (int)(graphArea.Left - tickSize * tickWidth), y);
							gr.DrawString(str, smallFont, brush, (int)(graphArea.Left - tickSize * 1.5 * tickWidth), (int)(y - tickWidth / 2), stringFormat);
						}
						if (ySecondary) {
							gr.DrawLine(pen, graphArea.Right, y, (int)(graphArea.Right + tickSize * tickWidth), y);
							stringFormat.Alignment = StringAlignment.Near;
							gr.DrawString(str, smallFont, brush, (int)(graphArea.Right + tickSize * 1.5 * tickWidth), (int)(y - tickWidth / 2), stringFormat);
							stringFormat.Alignment = StringAlignment.Far;
						}
						if (showGrid && y != graphArea.Bottom && y != graphArea.Top)
							gr.DrawLine(gridPen, graphArea.Left + 1, y, graphArea.Right - 1, y);
						tmp += yStep;
					}
					// Same end-tick rule as the x axis, pinned to the top edge.
					if (tmp - yMax < yStep * 0.5) {
						tmp = yMax;
						string str;
						if (Math.Abs(tmp) < 0.00001 && yStep > 0.001) {
							str = "0";
						} else {
							str = tmp.ToString(yFormat);
						}
						int y = graphArea.Top;
						if (yPrimary) {
							gr.DrawLine(pen, graphArea.Left, y, (int)(graphArea.Left - tickSize * tickWidth), y);
							gr.DrawString(str, smallFont, brush, (int)(graphArea.Left - tickSize * 1.5 * tickWidth), (int)(y - tickWidth / 2), stringFormat);
						}
						if (ySecondary) {
							gr.DrawLine(pen, graphArea.Right, y, (int)(graphArea.Right + tickSize * tickWidth), y);
							stringFormat.Alignment = StringAlignment.Near;
							gr.DrawString(str, smallFont, brush, (int)(graphArea.Right + tickSize * 1.5 * tickWidth), (int)(y - tickWidth / 2), stringFormat);
							stringFormat.Alignment = StringAlignment.Far;
						}
					}

					stringFormat.Alignment = StringAlignment.Center;
					if (displayCursor) {
						// An out-of-range cursor index turns the cursor off. The break leaves
						// DrawFrame, and the cursor is its last step.
						if (seriesList.Count == 0 || cursorDataPoint >= seriesList[0].x.Count) {
							displayCursor = false;
							break;
						}
						int xLine = graphArea.X + (int)((seriesList[0].x[cursorDataPoint] - xMin) * xScale);
						// Screen y grows downward, so the data value is measured up from the
						// bottom. For example, Height 200, yMin 0, yScale 2 and y = 30 gives
						// graphArea.Y + 140.
						int yLine = graphArea.Y + (int)((graphArea.Height - (seriesList[0].y[cursorDataPoint] - yMin) * yScale));
						gr.DrawLine(bluePen, xLine, graphArea.Bottom, xLine, graphArea.Top);
						gr.DrawLine(bluePen, graphArea.Left, yLine, graphArea.Right, yLine);
						if (mouseMoveEvent != null)
							mouseMoveEvent(seriesList[0].x[cursorDataPoint], seriesList[0].y[cursorDataPoint]);
					}
					break; //pseudo-break to allow register allocation
				}
				break; //pseudo-break to allow register allocation
			}
		}
		/// <summary>
		/// Axes whose every value in every series is a whole number get integer-only tick labels.
		/// Otherwise up to 5 decimals are allowed. An empty series list counts as all integers.
		/// </summary>
		private void FindTicks() {
			bool allXIntegers = true, allYIntegers = true;
			foreach (Series s in seriesList) {
				if (allXIntegers) {
					foreach (float f in s.x) {
						if (Math.Floor(f) != f) {
							allXIntegers = false;
							break;
						}
					}
				}
				if (allYIntegers) {
					foreach (float f in s.y) {
						if (Math.Floor(f) != f) {
							allYIntegers = false;
							break;
						}
					}
				}
			}

			int xSplits;
			if (allXIntegers)
				xSplits = 0; // don't show decimals at all if X is only integers
			else
				xSplits = 5; // up to 5 decimal places

			int ySplits;
			if (allYIntegers)
				ySplits = 0; // don't show decimals at all if Y is only integers
			else
				ySplits = 5; // up to 5 decimal places

			// find how often to place ticks on the X-axis
			float xRange = xMax - xMin;
			// Spacing is judged against clientArea, which is captured at the start of each paint.
			FindTicks(xRange, clientArea.Width, false, xSplits, out xDecimals, out xTickCount);
			// xStep is the data distance between ticks. For example, range 0..160 with 4 ticks
			// gives a step of 40.
			xStep = xRange / xTickCount;

			// find how often to place ticks on the Y-axis
			float yRange = yMax - yMin;
			FindTicks(yRange, clientArea.Height, true, ySplits, out yDecimals, out yTickCount);
			yStep = yRange / yTickCount;
		}

		// the beauty of this loop is the optimization tests are assigned a weight
		// which determines how optimal it is to display
		// optimal tick frequency is reported
		private void FindTicks(float range, int pixelLength, bool vertical, int maxDecimals, out int decimals, out int ticks) {
			double r = range;
			// A zero range yields one tick and no decimals, so the callers' division range / ticks
			// stays defined.
			if (r == 0) {
				ticks = 1;
				decimals = 0;
				return;
			}

			if (range < 0) {
				range = -range;
			}

			// minimum pixel spacing allowed
			int spacing;
			// The upper bound on the tick count is 5% of the pixel length vertically and 7/400 of
			// it horizontally, clamped to 1..20. For example, 800 pixels wide gives 14, and 300
			// pixels high gives 15.
			if (vertical) {
				spacing = 5 * pixelLength / 100;
				if (spacing > 20)
					spacing = 20;
				if (spacing < 1)
					spacing = 1;
			} else {
				spacing = 7 * pixelLength / 400;
				if (spacing > 20)
					spacing = 20;
				if (spacing < 1)
					spacing = 1;
			}

			// store the current winning result
			float weight = float.MaxValue;
			float currentAns = -1;
			int currentDiv = -1;
			int currentDec = -1;
			bool currentOptV = false;
			bool currentOptW = false;	// true if current to optimize for

			// start the tick spacing at the biggest granularity possible
			int i = spacing;
			while (i > 0) {
				// of all the possible decimal representations, find the best one
				for (int j = 0; j <= maxDecimals; j++) {
					float ans = range / i;
					bool optV = (Math.Floor(ans / 5) * 5 == ans);
					bool optW = (Math.Floor(ans) == ans);
					// note: the decimal rounding sometimes causes bugs (which I don't know how
					// to stop, at it occurs when rouding with a trailing 5 (x.xx5) causes it
					// to be skewed further than it should

					float rAns = (float)Math.Round(ans, j);
					// For example, range 10 with 3 ticks gives ans 3.333. At j = 1 it rounds to
					// 3.3, so the weight is |10 - 9.9| / 10 = 0.01, times 8, which is 0.08.
					float rWeight = Math.Abs(range - i * rAns) / range;
					rWeight *= (float)Math.Pow(1 + j, 3);
					// Dividing by the tick count makes more vertical ticks score lower, so the y
					// axis favours denser ticks.
					if (vertical)
						rWeight /= i; // prefer vertical ticks

					// perform some threshold checking

					// adopt the results of the loop in any of the following conditions
					// setting the bool for optimization

					bool darnThresholdChecks = false;
					if (rWeight < weight) {
						darnThresholdChecks = true;
					}
					else if (rWeight == weight) {
						if (j < currentDec) {
							if (vertical) {
								if (currentDec > 2 || i > 3 || (optV && !currentOptV && !currentOptW && i >
									1)) {
									darnThresholdChecks = true;
								}
							}
							else {
								darnThresholdChecks = true;
							}
						}
						else
							if (j == currentDec) {
								if (optV && !currentOptV && i > 1 && currentAns != 1 && (!currentOptW || optW))
									darnThresholdChecks = true;
							}
					}
					if (darnThresholdChecks) {
						weight = rWeight;
						currentDiv = i;
						currentDec = j;
						currentAns = ans;
						currentOptV = optV;
						currentOptW = optW;
					}
				}
				i -= 1;
			}

			// output vars
			ticks = currentDiv;
			decimals = currentDec;
		}
		private void DrawData(Graphics gr) {
			// Clipping to graphArea keeps points and segments near the edges from painting over
			// the axes.
			gr.Clip = new Region(graphArea);
			foreach (Series s in seriesList) {
				DrawSeries(gr, s);
			}
		}
		private void DrawSeries(Graphics gr, Series s) {
			int cnt = s.x.Count;
			int oldX = 0, oldY = 0;
			for (int j = 0; j < cnt; j++) {
				if (j == 0) {
					oldX = graphArea.X + (int)((s.x[0] - xMin) * xScale);
					oldY = graphArea.Y + (int)(graphArea.Height -
						(s.y[0] - yMin) * yScale);
					if (s.lineStyle == GraphControl.LineStyle.LinesAndRectangles ||
						s.lineStyle == GraphControl.LineStyle.Rectangles) {
						if (graphArea.Left - 1 <= oldX && graphArea.Right + 1 >= oldX &&
							graphArea.Top - 1 <= oldY && graphArea.Bottom + 1 >= oldY) {
							Rectangle(gr, s.pen, oldX, oldY);
						}
					}
				} else {
					int x = graphArea.X + (int)((s.x[j] - xMin) * xScale);
					int y = graphArea.Y + (int)(graphArea.Height - (s.y[j] - yMin) * yScale);
					// A segment or point is drawn only when its ends pass a bounds test with one
					// pixel of slack. Points outside still update oldX and oldY, so the line
					// resumes from them.
					if (graphArea.Left - 1 <= oldX && graphArea.Left - 1 <= x &&
						graphArea.Right + 1 >= oldX && graphArea.Right + 1 >= x &&
						graphArea.Top - 1 <= oldY && graphArea.Bottom + 1 >= y) {
						if (s.lineStyle == GraphControl.LineStyle.LinesAndRectangles ||
							s.lineStyle == GraphControl.LineStyle.Rectangles) {
							Rectangle(gr, s.pen, x, y);
						}
						if (s.lineStyle == GraphControl.LineStyle.LinesAndRectangles ||
							s.lineStyle == GraphControl.LineStyle.Lines) {
							gr.DrawLine(s.pen, oldX, oldY, x, y);
						}
					}
					oldX = x;
					oldY = y;
				}
			}
		}
		private void Rectangle(Graphics gr, Pen pen, int x, int y) {
			gr.DrawRectangle(pen, x - 1, y - 1, 2, 2);
		}

		/// <summary>
		/// Holds the mutex so series cannot change mid-draw. The order matters: the background,
		/// then DrawFrame, which computes graphArea and the scales, then the data that uses them.
		/// </summary>
		private void GraphControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			lock (mutex) {
				// Snapshot used by FindTicks and by the copy and save image methods for their
				// size.
				clientArea = ClientRectangle;

				if ((blackBackground) == true)
					e.Graphics.FillRectangle(blackBrush, clientArea);
				else
					e.Graphics.FillRectangle(whiteBrush, clientArea);
				DrawFrame(e.Graphics);
				DrawData(e.Graphics);
				if (draggingMouse) {
					Update();
					DrawZoomRectangle(e.Graphics);
				}
			}
		}
		private void GraphControl_Resize(object sender, EventArgs e) {
			this.Invalidate();
		}
		/// <summary>
		/// Converts the pixel value to a valid data value (x axis).
		/// </summary>
		/// <param name="xPixel">the pixel value</param>
		/// <returns>a valid x data value</returns>
		public float PixelToX(int xPixel) {
			// For example, xMin 0, xMax 100, graphArea.X 50 and Width 200 map pixel 150 to 50.
			return xMin + (xMax - xMin) * (xPixel - graphArea.X) / graphArea.Width;
		}
		/// <summary>
		/// Returns the index in the first series whose x is nearest the pixel's x value, or -1 when
		/// there is no series or no points. Y is ignored, and on ties the earlier index wins.
		/// </summary>
		private int GetRecord(int x) {
			int closestRecord = -1;
			lock (mutex) {
				if (seriesList.Count > 0) {
					Series series = seriesList[0];
					int count = series.x.Count;
					if (count > 0) {
						float pixelX = PixelToX(x);
						float distance = Math.Abs(pixelX - series.x[0]);
						float mindistance = distance;
						closestRecord = 0;
						for (int i = 1; i < count; i++) {
							distance = Math.Abs(pixelX - series.x[i]);
							if (distance < mindistance) {
								mindistance = distance;
								closestRecord = i;
							}
						}
					}
				}
			}
			return closestRecord;
		}
		private void GraphControl_MouseMove(object sender, MouseEventArgs e) {
			lock (mutex) {
				if (mouseMoveEvent != null)
					if (!displayCursor) {
						int n = GetRecord(e.X);
						if (n >= 0) {
							float xx = seriesList[0].x[n];
							float yy = seriesList[0].y[n];
							mouseMoveEvent(xx, yy);
						}
					}
				if (draggingMouse) {
					zoomEndPoint = e.Location;
					// Clamping keeps the dashed zoom rectangle inside the plot area.
					if (zoomEndPoint.X > graphArea.Right)
						zoomEndPoint.X = graphArea.Right;
					if (zoomEndPoint.X < graphArea.Left)
						zoomEndPoint.X = graphArea.Left;
					if (zoomEndPoint.Y > graphArea.Bottom)
						zoomEndPoint.Y = graphArea.Bottom;
					if (zoomEndPoint.Y < graphArea.Top)
						zoomEndPoint.Y = graphArea.Top;
					Invalidate();
				}
			}
		}
		private void DrawZoomRectangle(Graphics gr) {
			int x;
			if (zoomEndPoint.X < zoomStartPoint.X)
				x = zoomEndPoint.X;
			else
				x = zoomStartPoint.X;
			int y;
			if (zoomEndPoint.Y < zoomStartPoint.Y)
				y = zoomEndPoint.Y;
			else
				y = zoomStartPoint.Y;
			int xlen;
			if (zoomEndPoint.X < zoomStartPoint.X)
				xlen = zoomStartPoint.X - zoomEndPoint.X;
			else
				xlen = zoomEndPoint.X - zoomStartPoint.X;
			int ylen;
			if (zoomEndPoint.Y < zoomStartPoint.Y)
				ylen = zoomStartPoint.Y - zoomEndPoint.Y;
			else
				ylen = zoomEndPoint.Y - zoomStartPoint.Y;
			gr.DrawRectangle(dashedPen, x, y, xlen, ylen);
		}
		private void GraphControl_MouseClick(object sender, MouseEventArgs e) {
			if (e.Button != MouseButtons.Right)
				return;
			lock (mutex) {
				bool oldCursor = displayCursor;
				int oldNum = cursorDataPoint;
				// A right click inside the plot moves the cursor to the nearest point, and
				// anywhere else hides it. The control repaints only if something changed.
				if (graphArea.Contains(e.Location)) {
					cursorDataPoint = GetRecord(e.X);
					if (cursorDataPoint >= 0) {
						displayCursor = true;
						if (mouseMoveEvent != null) {
							mouseMoveEvent(seriesList[0].x[cursorDataPoint],
								seriesList[0].y[cursorDataPoint]);
						}
					} else {
						displayCursor = false;
					}
				} else {
					displayCursor = false;
				}
				if (oldCursor != displayCursor || oldNum != cursorDataPoint)
					this.Invalidate();
			}
		}
		private void GraphControl_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				if (enableZooming) {
					zoomStartPoint = e.Location;
					zoomEndPoint = e.Location;
					draggingMouse = true;
				}
			}
		}
		private void GraphControl_MouseUp(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				if (draggingMouse) {
					zoomEndPoint = e.Location;

					if (zoomEndPoint.X > graphArea.Right)
						zoomEndPoint.X = graphArea.Right;
					if (zoomEndPoint.X < graphArea.Left)
						zoomEndPoint.X = graphArea.Left;
					if (zoomEndPoint.Y > graphArea.Bottom)
						zoomEndPoint.Y = graphArea.Bottom;
					if (zoomEndPoint.Y < graphArea.Top)
						zoomEndPoint.Y = graphArea.Top;

					draggingMouse = false;

					int minX, maxX;
					if (zoomEndPoint.X >= zoomStartPoint.X) {
						minX = zoomStartPoint.X;
						maxX = zoomEndPoint.X;
					} else {
						maxX = zoomStartPoint.X;
						minX = zoomEndPoint.X;
					}
					int minY, maxY;
					if (zoomEndPoint.Y >= zoomStartPoint.Y) {
						minY = zoomStartPoint.Y;
						maxY = zoomEndPoint.Y;
					} else {
						maxY = zoomStartPoint.Y;
						minY = zoomEndPoint.Y;
					}
					if (minX == maxX || minY == maxY) {
						this.Invalidate();
						return;
					}
					float xbmin;
					// An edge dragged exactly to the border keeps the current bound, avoiding
					// float drift in the mapping.
					if (minX == graphArea.Left) {
						xbmin = xMin;
					} else
						xbmin = xMin + (xMax - xMin) * (minX - graphArea.Left) / graphArea.Width;

					float xbmax;
					if (maxX == graphArea.Right) {
						xbmax = xMax;
					} else
						xbmax = xMax - (xMax - xMin) * (graphArea.Right - maxX) / graphArea.Width;

					float ybmin;
					float ybmax;
					// Screen y is inverted, so the top pixel of the drag sets the new yMax and the
					// bottom pixel sets the new yMin.
					if (minY == graphArea.Top) {
						ybmax = yMax;
					} else
						ybmax = yMax - (yMax - yMin) * (minY - graphArea.Top) / graphArea.Height;

					if (maxY == graphArea.Bottom) {
						ybmin = yMin;
					} else
						ybmin = yMin + (yMax - yMin) * (graphArea.Bottom - maxY) / graphArea.Height;
					// Handlers receive the raw dragged bounds. SetArea then rounds them outward,
					// so the displayed range can be wider.
					if (zoomEvent != null)
						zoomEvent(xbmin, xbmax, ybmin, ybmax);
					SetArea(xbmin, xbmax, ybmin, ybmax);
					this.Invalidate();
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// GraphControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GraphControl";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphControl_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphControl_MouseMove);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GraphControl_MouseClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphControl_MouseDown);
			this.Resize += new System.EventHandler(this.GraphControl_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphControl_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
