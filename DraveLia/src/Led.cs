/*
 * Draws a round status light inside a picture box. Setting State stores the value and invalidates
 * the control. On the next paint, LightOf supplies the colour, a circle is filled with it (or with
 * dim grey when there is none) and then outlined in black. Many enum members are synonyms that
 * LightOf maps to one colour, and Blinking and ErrorBlink paint the same steady colour as their
 * neighbours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraveLia
{
    /// <summary>
    /// A status lamp: a picture box that draws a coloured light for its state.
    /// </summary>
    public class Led : PictureBox
    {
        public enum LedState
        {
            Off, OFF, On, ON, Green, GREEN, GreenOn, GREEN_ON, LitGreen, GreenFlash, PASS, Connected,
            Red, RedOn, RED_ON, ErrorBlink, Yellow, YELLOW, Warning, OrangeOn, Blue, Blinking,
            Grey, Gray, Disabled, UNKNOWN, Uninitialized, Disconnected
        }

        /// <summary>
        /// Starts Off, so a new lamp paints dim grey until State is set.
        /// </summary>
        private LedState state = LedState.Off;

        public LedState State
        {
            get { return state; }
            set
            {
                state = value;
                // Invalidate schedules a repaint, so the new colour shows without the caller doing
                // anything more.
                Invalidate();
            }
        }

        /// <summary>
        /// The colour that a state lights; null where the lamp is dark.
        /// </summary>
        public static Color? LightOf(LedState state)
        {
            switch (state)
            {
                case LedState.On: case LedState.ON: case LedState.Green: case LedState.GREEN: case LedState.GreenOn:
                case LedState.GREEN_ON: case LedState.LitGreen: case LedState.GreenFlash: case LedState.PASS: case LedState.Connected:
                    return Color.LimeGreen;
                case LedState.Red: case LedState.RedOn: case LedState.RED_ON: case LedState.ErrorBlink:
                    return Color.Red;
                case LedState.Yellow: case LedState.YELLOW: case LedState.Warning: case LedState.Blinking:
                    return Color.Gold;
                case LedState.OrangeOn:
                    return Color.Orange;
                case LedState.Blue:
                    return Color.DodgerBlue;
                // Off, OFF, Grey, Gray, Disabled, UNKNOWN, Uninitialized and Disconnected land
                // here; the null they return is painted as dim grey.
                default:
                    return null;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // d is the circle's diameter: the smaller client side less 2, so the black outline
            // stays inside the control, but never below 1. For example, a 20 by 16 client area
            // gives 14.
            int d = Math.Max(1, Math.Min(ClientSize.Width, ClientSize.Height) - 2);
            Color? light = LightOf(state);
            // The brush is disposed after the fill, while the stock black pen is shared and left
            // alone.
            using (Brush brush = new SolidBrush(light ?? Color.DimGray))
                pe.Graphics.FillEllipse(brush, 0, 0, d, d);
            pe.Graphics.DrawEllipse(Pens.Black, 0, 0, d, d);
        }
    }
}
