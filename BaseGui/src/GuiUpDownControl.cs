using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaseGui
{
    /// <summary>
    /// A numeric control bound to a laser parameter: a change made by the user is set on the laser
    /// and the value read back is shown; values logged for the parameter are shown as they come.
    /// </summary>
    [ComVisible(false)]
    public class GuiUpDownControl : NumericUpDown
    {
        public delegate bool ValueChangedDelegate(decimal value);

        /// <summary>
        /// Asked before a user change is sent; a handler returning false rejects the change.
        /// </summary>
        public new event ValueChangedDelegate ValueChanged;

        private string param;
        private float scale = 1;
        private BaseGuiForm form;
        private bool userChange;
        private decimal lastValue;
        private DateTime sentAt;

        public GuiUpDownControl()
        {
        }

        /// <summary>
        /// A value outside Minimum..Maximum (such as a GUI's -1 for "not read yet") shows as the nearest limit.
        /// While the user has typed text that is not yet taken a value shown from the logged data leaves it alone,
        /// and so does a value from a logged pass that began before the box's last send, which may predate it.
        /// </summary>
        public new decimal Value
        {
            get { return base.Value; }
            set
            {
                LogDataList pass = form != null ? form.dataLogger.paramsList : null;
                if (!UserEdit && (pass == null || pass.timeStamp >= sentAt))
                    base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
            }
        }

        public void Configure(string param, string units, BaseGuiForm form)
        {
            Configure(param, units, 1f, form);
        }

        public void Configure(string param, string units, string format, BaseGuiForm form)
        {
            Configure(param, units, 1f, form);
        }

        /// <summary>
        /// Binds the control to param (registered for logging); the laser's value times scale is
        /// what the control shows.
        /// </summary>
        public void Configure(string param, string units, float scale, BaseGuiForm form)
        {
            if (this.form != null)
            {
                this.form.dataLogger.newDataEvent -= OnNewData;
                this.form.dataLogger.connectionEvent -= OnConnection;
            }
            this.param = param;
            this.scale = scale;
            this.form = form;
            lastValue = Value;
            form.dataLogger.newDataEvent += OnNewData;
            form.dataLogger.connectionEvent += OnConnection;
            if (form.dataLogger.iSerial != null && form.dataLogger.iSerial.connected)
                OnConnection(true, "", 0);
        }

        /// <summary>
        /// On connect the parameter is registered for logging and its value read and shown.
        /// </summary>
        private void OnConnection(bool connected, string message, int code)
        {
            DataLogger dataLogger = form.dataLogger;
            if (!connected || IsDisposed || dataLogger.iSerial == null)
                return;
            if (dataLogger.sqlCe != null)
                dataLogger.sqlCe.GetParamID(dataLogger.productID, param);
            float value;
            if (!dataLogger.iSerial.GetParam(param, out value))
                return;
            if (InvokeRequired)
                BeginInvoke(new Action(() => ShowValue((decimal)(value * scale))));
            else
                ShowValue((decimal)(value * scale));
        }

        public override void UpButton()
        {
            TakeTypedText();
            userChange = true;
            base.UpButton();
            userChange = false;
        }

        public override void DownButton()
        {
            TakeTypedText();
            userChange = true;
            base.DownButton();
            userChange = false;
        }

        /// <summary>
        /// Typed text is taken before a step without being sent: the step from it is what is sent.
        /// </summary>
        private void TakeTypedText()
        {
            decimal sent = lastValue;
            if (UserEdit)
                ParseEditText();
            lastValue = sent;
        }

        /// <summary>
        /// A typed value is sent even when it equals the value that the box held while logged values were held back.
        /// </summary>
        protected override void ValidateEditText()
        {
            bool typed = UserEdit;
            userChange = true;
            base.ValidateEditText();
            if (typed && userChange)
                OnValueChanged(EventArgs.Empty);
            userChange = false;
        }

        /// <summary>
        /// The edit text is in step with the value after an update, also when it already read the same (Mono then
        /// leaves ChangingText set, and the next key typed would not count as typing).
        /// </summary>
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }

        /// <summary>
        /// Leaving the box takes a typed value as Enter does.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            if (UserEdit)
                ValidateEditText();
            base.OnLostFocus(e);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (!userChange || form == null || param == null)
            {
                lastValue = Value;
                return;
            }
            userChange = false;
            if (ValueChanged != null && !ValueChanged(Value))
            {
                ShowValue(lastValue);
                return;
            }
            Send();
        }

        private void Send()
        {
            DataLogger dataLogger = form.dataLogger;
            if (dataLogger.iSerial == null || !dataLogger.iSerial.connected)
                return;
            sentAt = DateTime.UtcNow;
            dataLogger.SetParam(param, (float)Value / scale);
            float readBack;
            if (dataLogger.iSerial.GetParam(param, out readBack))
                ShowValue((decimal)(readBack * scale));
            lastValue = Value;
        }

        private void ShowValue(decimal value)
        {
            base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
            lastValue = Value;
        }

        private void OnNewData(LogDataList paramsList)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            foreach (LogData logData in paramsList)
            {
                if (logData.param == param && logData.dataValid)
                {
                    decimal value = (decimal)(logData.data * scale);
                    BeginInvoke(new Action(() => Value = value));
                }
            }
        }
    }
}
