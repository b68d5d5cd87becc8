/*
 * Specialises CrystalMapForm2 for a map with a spot-temperature reading and up to 144 spots. It
 * overrides the base class's Y-axis and reading hooks so that none of them reads or sends
 * anything: each returns success, or zero for ReadMy, and leaves its ref arguments unchanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DraveLia;
using BaseGui;
using System.Data.SqlServerCe;

namespace RenriRel
{
    public partial class ZenredorLxCrystalMap : CrystalMapForm2
    {
        #region methods
        /// <summary>
        /// The parameterless constructor passes null as the owner form to the base class, so no
        /// height matching takes place.
        /// </summary>
        public ZenredorLxCrystalMap()
            : base((BaseGuiForm)null)
        {
            this.readSpotTemperature = true;
            // 144 matches the Maximum of columnsMaxUpDown in the designer; both constructors set
            // these two fields and must be kept in step.
            this.maxMapSize = 144;
            InitializeComponent();
        }

        public ZenredorLxCrystalMap(BaseGuiForm form)
            : base(form)
        {
            this.readSpotTemperature = true;
            this.maxMapSize = 144;
            InitializeComponent();
            // Only grows the form to the owner's height; a shorter owner leaves the designer's
            // size in place.
            if (form != null && form.Height > this.Height)
                this.Height = form.Height;
        }

        protected override decimal ReadMy(int attempts, ref bool OK)
        {
            // Never assigns OK, so it keeps the caller's value.
            return decimal.Zero;
        }

        protected override bool ReadSpyAct(bool OK, int i, int attempts)
        {
            return true;
        }

        protected override bool ReadSpyMax(bool OK, int attempts, ref int i)
        {
            return true;
        }

        protected override bool ReadSpyMins(bool OK, int attempts, ref float s)
        {
            return true;
        }

        protected override bool ReadSpyOr(bool OK, float s, int attempts)
        {
            return true;
        }

        protected override bool ReadSpySp(bool OK, int attempts, ref float s)
        {
            return true;
        }

        protected override bool UpdateYPosition(bool newData)
        {
            return true;
        }

        protected override bool UpdateMyOnNewData(LinkedListNode<LogData> param, bool newData)
        {
            return true;
        }

        /// <summary>
        /// Sets nothing, so ySpacingUpDown keeps its designer value of 2500.
        /// </summary>
        protected override void SetYSpacingUpDownInitialValue()
        {
        }

        /// <summary>
        /// Reports success without sending anything; the designer hides the Y-axis controls.
        /// </summary>
        protected override bool SendYAxisCommand(string command)
        {
            return true;
        }

        protected override bool SetYAxisValue(string commandString, decimal value)
        {
            return true;
        }

        protected override bool ReadSpyMaxS(bool OK, int attempts, ref float s)
        {
            return true;
        }

        #endregion
    }
}
