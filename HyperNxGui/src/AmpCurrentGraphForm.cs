/*
 * Plots an amplifier's current against power across the scan range, using the three parameters and
 * current cap passed to the constructor. The constructor stores these values and then calls plot.
 * plot reads the scan start and end from the serial interface, sets the graph's title and labels,
 * and then calls updateGraph. updateGraph samples currentFunction at 4096 evenly spaced powers and
 * hands the curve to the graph control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BaseGui;
using DraveLia;

namespace HyperNxGui
{
    /// <summary>
    /// Summary description for AmpCurrentGraphForm.
    /// </summary>
    public class AmpCurrentGraphForm : GuiChildForm
    {
		private const int Npoints = 4096;
		private DataLogger log;
		private byte amplifier;
		private float scanStart;
		private float scanEnd;
		private float maxAmpCurrent;
        private float paramA;
        private float paramB;
        private float paramC;
		private System.ComponentModel.IContainer components = null;
        private GraphControl cGraph;

        public AmpCurrentGraphForm(BaseGuiForm baseGuiForm, byte amplifier, float paramA,
			                       float paramB, float paramC, float maxAmpCurrent) : base(baseGuiForm)
        {
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// log must be assigned before plot runs, because plot reads the scan limits through
			// log.iSerial.
			log = baseGuiForm.dataLogger;
			this.amplifier = amplifier;
			this.paramA = paramA;
			this.paramB = paramB;
			this.paramC = paramC;
			this.maxAmpCurrent = maxAmpCurrent;
			// Called last because currentFunction reads every parameter field assigned above.
			plot();
        }

		private void plot()
		{                    
			log.iSerial.GetParam(Messages.PARAM_SCAN_START, out scanStart);
			log.iSerial.GetParam(Messages.PARAM_SCAN_END, out scanEnd);

			string title = "Current = ";
			title += paramA.ToString();
			title += " + " + paramB.ToString();
			title += "/(|Power| + " + paramC.ToString() + ")";

			cGraph.title = title;
			cGraph.xLabel = "Power (refl - fwd)";
			cGraph.yLabel = "Amplifier " + amplifier.ToString() + " current";

			updateGraph();
		}

		/// <summary>
		/// Returns paramA + paramB/(paramC + |power|), capped at maxAmpCurrent. Example: A=1, B=10,
		/// C=5, power 5 gives 1 + 10/10 = 2; with a cap of 1.5 it returns 1.5. If paramC + |power| is
		/// zero, float division gives infinity and the cap is returned.
		/// </summary>
		private float currentFunction(float power)
		{
			return Math.Min(paramA + paramB/(paramC + Math.Abs(power)),maxAmpCurrent);			
		}

		private void cGraph_Load(object sender, System.EventArgs e) {}

		private void updateGraph()
		{
			float[] xData = new float[Npoints];
			float[] yData = new float[Npoints];

			float range = scanEnd - scanStart;
			// Dividing by Npoints rather than Npoints-1 makes the last sample stop one step short
			// of scanEnd. For example, a scan from 0 to 4096 gives an increment of 1 and x values
			// from 0 to 4095.
			float increment = range/Npoints;

			for(int i = 0; i < Npoints; i++)
			{
				xData[i] = (float)(scanStart + i*increment);
				yData[i] = (float)currentFunction(scanStart + i*increment);
			}

			// The y bounds come from the first and last samples truncated to int, with 1 added to
			// the top. For example, 2.7 and 1.2 give ymin 2 and ymax 2.
			int ymin = (int)yData[0];
			int ymax = (int)yData[Npoints-1] + 1;


			cGraph.ClearPoints();
			cGraph.SetPoints(xData,yData,DraveLia.GraphControl.LineStyle.Line, System.Drawing.Color.Blue,"Current");
			cGraph.SetArea(0.0F,scanEnd,ymin,ymax);
			// Requests a repaint so the new points and area are drawn.
			cGraph.Invalidate();

		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
		#region Windows Form Designer generated code


		private void InitializeComponent()
		{
			this.cGraph = new DraveLia.GraphControl();
			this.SuspendLayout();
			// 
			// cGraph
			// 
			this.cGraph.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.cGraph.BlackBackground = false;
			this.cGraph.Location = new System.Drawing.Point(11, 11);
			this.cGraph.Name = "cGraph";
			this.cGraph.ShowGrid = true;
			this.cGraph.Size = new System.Drawing.Size(364, 192);
			this.cGraph.TabIndex = 2;
			this.cGraph.Load += new System.EventHandler(this.cGraph_Load);
			// 
			// AmpCurrentGraphForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 212);
			this.Controls.Add(this.cGraph);
			this.Name = "AmpCurrentGraphForm";
			this.Text = "Power Amplifier Current";
			this.ResumeLayout(false);
		}

		#endregion

    }

}
