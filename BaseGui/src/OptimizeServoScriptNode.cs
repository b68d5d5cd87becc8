using System;
using System.Threading;
using CommsLibrary;

namespace BaseGui
{
    public delegate void ScriptStatusDelegate(string statusMsg, int progress, string details);

    /// <summary>
    /// A script step that runs one of the laser's servo optimisations, or waits for a servo's
    /// temperature to lock, reporting progress through a ScriptStatusDelegate.
    /// </summary>
    public class OptimizeServoScriptNode
    {
        public enum servoType { Actuator, CavityLength, Temp1, Temp2 };

        public servoType servo;

        private ISerial iSerial;
        private const int timeoutSeconds = 300;

        public OptimizeServoScriptNode(ISerial iSerial)
        {
            this.iSerial = iSerial;
        }

        /// <summary>
        /// Starts the servo's optimisation (<servo>Optimize=1) and polls <servo>Optimize until the
        /// laser clears it. Returns SERVO_COMPLETE, or the servo's name when it failed or was
        /// stopped.
        /// </summary>
        public string Execute(ScriptStatusDelegate statusDelegate, int progress, ref bool run, string details)
        {
            string name = servo.ToString();
            string reply;
            if (!iSerial.Transaction(name + "Optimize=1", out reply))
                return name;
            DateTime end = DateTime.Now.AddSeconds(timeoutSeconds);
            while (run && DateTime.Now < end)
            {
                int busy;
                if (!iSerial.GetParam(name + "Optimize", out busy))
                    return name;
                if (busy == 0)
                {
                    statusDelegate(name + " optimized", 100, details);
                    return "SERVO_COMPLETE";
                }
                statusDelegate("Optimizing " + name, progress, details);
                Thread.Sleep(1000);
            }
            return name;
        }

        /// <summary>
        /// Waits until the servo reports locked (<servo>Locked = 1), the run flag is cleared or
        /// the time limit passes.
        /// </summary>
        public void WaitForTemperature(ScriptStatusDelegate statusDelegate, int progress, ref bool run)
        {
            string name = servo.ToString();
            DateTime end = DateTime.Now.AddSeconds(timeoutSeconds);
            while (run && DateTime.Now < end)
            {
                int locked;
                if (iSerial.GetParam(name + "Locked", out locked) && locked == 1)
                    return;
                statusDelegate("Waiting for " + name, progress, "");
                Thread.Sleep(1000);
            }
        }
    }
}
