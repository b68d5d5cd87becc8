/*
 * Builds the amplifier rep-rate choices in amplifierRepRateComboBox from an instrument reply and
 * formats each rate as text. It also works out the last valid seed rep rate from logged seed event
 * lists, and parses head, OS image, PCBA and FPGA version strings. Every instrument read goes
 * through dataLogger.iSerial.GetParam, and several paths re-read under another name when the reply
 * begins with or contains "E_". The "Auto" entry depends on headMajor and headMinor, which
 * ParseVersionInfo sets. amplifierRepRateTypes is filled in step with the combo box items, one
 * type per item.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using DraveLia;
using System.Globalization;
using BaseGui;
using CommsLibrary;
 
namespace MonacoGui
{
 /// <summary>
 /// Contains important information required by all GUI code.
 /// </summary>
  public partial class MonacoBaseGuiForm : BaseGuiForm
  {
    /// <summary>
    /// Rebuilds the amplifier rep-rate list according to sr. When sr is 1 the list comes from the
    /// AmplifierRepRates reply, and when sr is 0 it holds one fixed 1000 entry. Any other value
    /// leaves the list unchanged.
    /// </summary>
    void FillAmplifierRepRateComboBox()
    {
      // Remembers the block count on entry so that, at the end of the sr 1 path, only increments
      // made during this call remain.
      int blockCountAtStart = amplifierUpdateBlockCount;
      switch (sr)
      {
      case  1:
        string s = "AmplifierRepRates";
        // Returns before anything is cleared if the read fails, so the previous items stay.
        if (!dataLogger.iSerial.GetParam(s,out string val))
          return;
        // newFormat covers the plain reply. A reply beginning "E_" is re-read with the amp: prefix
        // and sets newFormat false, and a second "E_" re-reads the plain name and sets legacy
        // false. With both false, no entry is parsed for events or power.
        bool newFormat = true, legacy = true;
        if (val.StartsWith("E_"))
        {
          s = "amp:AmplifierRepRates";
          dataLogger.iSerial.GetParam(s,out val);
          newFormat = false;
        }
        if (val.StartsWith("E_"))
        {
          s = "AmplifierRepRates";
          dataLogger.iSerial.GetParam(s,out val);
          legacy = false;
        }
        if (val.StartsWith("E_"))
          return;
        int seedCount = 0;
        // Entries are separated by commas or semicolons, and empty ones are dropped. Both lists
        // are cleared only after a usable reply is in hand.
        string[] vals = val.Split(new string[] {",",";"},StringSplitOptions.RemoveEmptyEntries);
        amplifierRepRateComboBox.Items.Clear();
        amplifierRepRateTypes.Clear();
        foreach (string oneVal in vals)
        {
          string[] parts = oneVal.Split(new char[] {':'});
          string strVal;
          string strEvents = null;
          int events = 0;
          float seedPower = -1;
          // In this format the last field is the power, parsed with invariant culture, and the
          // field before it is the events text with its first and last characters cut off. A
          // 2-field entry is type 1. Example: "1000:1:[x]:2.5" gives events "x" and power 2.5.
          if (newFormat)
          {
            if (parts.Length == 4)
            {
              if (parts[2].Length > 2)
                strEvents = parts[2].Substring(1,parts[2].Length-2);
              Single.TryParse(parts[3],NumberStyles.Float,CultureInfo.InvariantCulture,
                out seedPower);
            }
            else if (parts.Length == 3)
            {
              if (parts[1].Length > 2)
                strEvents = parts[1].Substring(1,parts[1].Length-2);
              Single.TryParse(parts[2],NumberStyles.Float,CultureInfo.InvariantCulture,
                out seedPower);
            }
            else if (parts.Length == 2)
            {
              if (parts[0].Length > 2)
                strEvents = parts[0].Substring(1,parts[0].Length-2);
              Single.TryParse(parts[1],NumberStyles.Float,CultureInfo.InvariantCulture,
                out seedPower);
              events = 1;
            }
          }
          else if (legacy)
          {
            // Without power fields, the last field holds the events text, and a single-field entry
            // is type 1.
            if (parts.Length == 3 && parts[2].Length > 2)
              strEvents = parts[2].Substring(1,parts[2].Length-2);
            else if (parts.Length == 2 && parts[1].Length > 2)
              strEvents = parts[1].Substring(1,parts[1].Length-2);
            else if (parts.Length == 1 && parts[0].Length > 2)
            {
              strEvents = parts[0].Substring(1,parts[0].Length-2);
              events = 1;
            }
          }

          if (seedPower < 0)   // power is not returned by instrument
            seedPower = lmPower;
          // Entries long enough to carry a rate and a count are formatted from fields 0 and 1, and
          // they count as seed entries when field 1 is "Seed". A type 1 entry without events text
          // shows "Internal". Other short entries pass "Seed" as the count, which
          // FormatAmplifierRepRate cannot parse as a number, so they read "Unknown" unless they
          // are type 1.
          if ((legacy && parts.Length > 2) || (!legacy && parts.Length > 1))
          {
            strVal = FormatAmplifierRepRate(parts[0],parts[1],strEvents,events,seedPower);
            if (parts[1] == "Seed")
              seedCount++;
          }
          else if (strEvents == null && events == 1)
            strVal = "Internal";
          else
          {
            strVal = FormatAmplifierRepRate(parts[0],"Seed",strEvents,events,seedPower);
            seedCount++;
          }
          // Items and types are added together, so amplifierRepRateTypes[i] describes combo item
          // i.
          amplifierRepRateComboBox.Items.Add(strVal);
          amplifierRepRateTypes.Add(events);
        }
        if (allowInterpolation)
        {
          // "Auto" needs interpolation allowed, a head version with major above 0 or minor of at
          // least 541, and at least two seed entries. It gets type 0.
          if (headMajor > 0
              || headMinor >= 541) 
            if (seedCount >= 2)
            {
              amplifierRepRateComboBox.Items.Add("Auto");
              amplifierRepRateTypes.Add(0);
            }
        }

        // Subtracts the count seen on entry: with 3 on entry and 5 now, 2 remains.
        amplifierUpdateBlockCount -= blockCountAtStart;
        // The counter is one higher only while the current rate is selected, and it is restored
        // right after.
        onNewDataRunning++;
        SelectCurrentAmplifierRepRate();
        onNewDataRunning--;
        break;
      // Fixed single entry formatted as rate 1000, count 1, with lmPower and type 0. setRow is set
      // to 1000 before the output list is refilled, and the block count is cleared outright.
      case  0:
        amplifierRepRateComboBox.Items.Clear();
        amplifierRepRateComboBox.Items.Add(FormatRepRate(1000,1,null,0,lmPower));
        amplifierRepRateTypes.Clear();
        amplifierRepRateTypes.Add(0);
        setRow   = 1000;
        FillOutputRepRateComboBox();
        onNewDataRunning++;
        amplifierRepRateComboBox.SelectedIndex = 0;
        onNewDataRunning--;
        amplifierUpdateBlockCount = 0;
        break;
      }
    }

    /// <summary>
    /// Returns the events text for type 1. Otherwise arg1 must parse as a float and arg2 as an int,
    /// both in the current culture, or the result is "Unknown".
    /// </summary>
    string FormatAmplifierRepRate(string arg1,string arg2,string events,int type,float xf)
    {
      string val;
      bool parsed1 = float.TryParse(arg1,out float val1);
      bool parsed2 = int.TryParse(arg2,out int val2);
      if (type == 1)
        val = events;
      else if (parsed1 && parsed2)
        val = FormatRepRate(val1,val2,events,type,xf);
      else
        val = "Unknown";
      return val;
    }	

    /// <summary>
    /// Divides rate by repRateScale in floating point before formatting: rate 5000 with scale 10
    /// formats as 500.
    /// </summary>
    string FormatScaledRepRate(int rate,int fbk,string events,int type,float xf)
    {
      return FormatRepRate((float)rate/(float)repRateScale,fbk,events,type,xf);
    }

    /// <summary>
    /// Builds text such as "660 x 60Hz". With pulsesInAmplifierRepRateComboBox set it becomes "660
    /// x 1 = 60Hz", and " x events" is appended when events is non-empty. Type 1 returns events
    /// unchanged.
    /// </summary>
    string FormatRepRate(float rate,int fbk,string events,int type,float xf)
    {
      if (type == 1)
        return events;
      // Example: xf 40, rate 660, fbk 1 gives 40000/660 = 60.6. The next step snaps that to 60 for
      // rates 660, 330 and 220 when repRateScale is 1.
      float val2   = xf*1000/(rate*fbk);
      if (rate == 660 || rate == 330 || rate == 220)
        if (val2 >= 60
          && val2 < 61  // Can't use == 60 because of float to double conversion (60.0's get rounded to 59.9999)
          && repRateScale == 1)
          val2 = 60;
      string units    = "Hz";
      // Values above 500 are shown in kHz, so 2000 becomes 2kHz.
      if (val2 > 500)
      {
        val2  /= 1000;
        units = "kHz";
      }
      // From 100 up, the value is rounded to an even whole number. 123 halves to 61.5, Math.Round
      // rounds that to the even 62, so 124 is shown.
      if (val2 >= 100)
      {
        val2 /= 2;
        val2 = (float)Math.Round(val2,0);
        val2 *= 2;
      }
      string val1;
      // Rates from 1000 up are shown in thousands with a k suffix, so 1000 shows as 1k.
      if (rate >= 1000)
      {
        rate /= 1000;
        val1 = rate.ToString() + "k";
      }
      else
        val1 = rate.ToString();
      string val4;
      // One decimal is shown only below 10, and only when the value is at least 0.05 from a whole
      // number. So 2.5 shows as 2.5 and 3.02 as 3.
      if (val2 < 10 && Math.Abs(val2 - Math.Round(val2,0)) >= 0.05f)
        val4 = "F1";
      else
        val4 = "F0";
      val1 += " x ";
      if (pulsesInAmplifierRepRateComboBox)
        val1 = val1 + fbk.ToString() + " = ";
      val1 = val1 + val2.ToString(val4) + units;
      if (events != null && events != "")
        val1 = val1 + " x " + events;
      return val1;
    }

    /// <summary>
    /// Returns the amplifier rep rate text
    /// </summary>
    /// <returns>Text</returns>
    internal string GetAmplifierRepRateText()
    {
      return amplifierRepRateComboBox.Text;
    }

    /// <summary>
    /// Returns the label's text
    /// </summary>
    /// <returns>Text</returns>
    internal string GetLabelText()
    {
      return heartbeatLabel.Text;
    }

    /// <summary>
    /// Sets lastValidSeedRepRate to a logged value divided by 1,000,000. It takes the cached value,
    /// or searches seed 1 events against seed 2 state events, then refreshes the output rep-rate
    /// display when the result is positive.
    /// </summary>
    protected void ReadSeedRepRateFromDatalogger()
    {
      // -1 means not yet read. A failed parameter read or mutex acquisition leaves it at -1 so the
      // next call tries again.
      if (this.lastValidSeedRepRate != -1)
        return;
      if (!dataLogger.iSerial.GetParam("SeedRepRateCache",out float val))
        return;
      if (!dataLogger.iSerial.GetParam("LimitSeedRepRateCacheEnabled",
        out int enabled))
        return;
      // With the cache limit enabled the cached value is used directly, so 20000000 gives 20.
      if (enabled == 1)
      {
        val /= (float)1000000;
        this.lastValidSeedRepRate = val;
      }
      else
      {
        List<DateTime> seed1list    = new List<DateTime>();
        List<float> seed1durlist    = new List<float>();
        string[] valSeperators      = new string[] {","};
        // The whole search runs while holding the serial mutex. The read timeout is raised to at
        // least 10000 and the mutex timeout extended to 240000, and both are restored before the
        // mutex is released at the end of this block.
        if (dataLogger.iSerial.GetMutex())
        {
          int timeo = dataLogger.iSerial.ReadTimeout;
          if (timeo < 10000) dataLogger.iSerial.ReadTimeout = 10000;
          dataLogger.ExtendMutexTimout(240000,out int origorigtimeout,
            out int lastmutextimeout);
          // Each comma-separated event must have exactly three space-separated fields: a date, a
          // time whose dots become colons, and a duration parsed with invariant culture. Date and
          // time are combined to whole seconds, and events that fail any check are skipped.
          if (dataLogger.iSerial.GetParam("Seed1Events",out string seed1val))
          {
            if (seed1val.Contains("E_"))
            {
              dataLogger.iSerial.GetParam("seed1:Seed1Events", out seed1val);
            }
            foreach (string oneevent in seed1val.Split(valSeperators, 
              StringSplitOptions.RemoveEmptyEntries))
            {
              string[] subparts = oneevent.Split(new char[] {' '});
              if ((subparts.Length == 3) && 
                DateTime.TryParse(subparts[0],out DateTime dval))
              {
                subparts[1] = subparts[1].Replace('.', ':');
                if (DateTime.TryParse(subparts[1],out DateTime t))
                {
                  DateTime timeobj = new DateTime(
                    dval.Year, dval.Month, dval.Day, 
                    t.Hour, t.Minute, t.Second);
                  if (Single.TryParse(subparts[2],NumberStyles.Float,CultureInfo.InvariantCulture,out float durval))
                  {
                    seed1list.Add(timeobj);
                    seed1durlist.Add(durval);
                  }
                }
              }
            }
          }
          List<DateTime> seed2list = new List<DateTime>();
          List<int> seed2actstate  = new List<int>();
          // Seed 2 events use the same layout but carry an integer state, and the same string
          // variable receives the reply.
          if (dataLogger.iSerial.GetParam("Seed2Events",out seed1val))
          {
            if (seed1val.Contains("E_"))
            {
              dataLogger.iSerial.GetParam("seed1:Seed2Events", out seed1val);
            }
            foreach (string oneevent in seed1val.Split(valSeperators, StringSplitOptions.RemoveEmptyEntries))
            {
              string[] subparts = oneevent.Split(new char[] {' '});
              if ((subparts.Length == 3) && 
                DateTime.TryParse(subparts[0],out DateTime dval))
              {
                subparts[1] = subparts[1].Replace('.', ':');
                if (DateTime.TryParse(subparts[1],out DateTime t))
                {
                  DateTime timeobj = new DateTime(
                    dval.Year, dval.Month, dval.Day, 
                    t.Hour, t.Minute, t.Second);
                  if (int.TryParse(subparts[2],out int actstateval))
                  {
                    seed2list.Add(timeobj);
                    seed2actstate.Add(actstateval);
                  }
                }
              }
            }
          }
          // Walks seed 1 events newest first, and for each one walks seed 2 entries newest first.
          // It looks for a state-1 entry at or before the seed 1 time whose next entry is later.
          // The first match sets the rate: seed 2 on at 10:00 and next at 11:00, with seed 1 at
          // 10:30 holding 20000000, gives 20. The last seed 2 entry never matches because nothing
          // follows it.
          bool readcomplete = false;
          for (int seed1index = seed1list.Count - 1; 
            !readcomplete && seed1index >= 0; seed1index--)
          {
            for (int seed2index = seed2actstate.Count - 1; 
              !readcomplete && seed2index >= 0 ; seed2index--)
            {
              if (seed2actstate[seed2index] == 1)
                if (seed2list[seed2index] <= seed1list[seed1index])
                  if (seed2index < seed2list.Count - 1)
                    if (seed2list[seed2index+1] > seed1list[seed1index])
                    {
                      this.lastValidSeedRepRate = 
                        seed1durlist[seed1index]/(double)1000000;
                      FillOutputRepRateComboBox();
                      UpdateOutputRepRateDisplay();
                      readcomplete = true;
                    }
            }
          }
          if (!readcomplete)
          {
            // This covers the case with machines without actstate events or where the seed 2 was turned on
            // after the shutter was closed.
            if (dataLogger.iSerial.GetParam("SeedRepRateInHz",out float lastseed1InHz))
            {
              // Scaled by 1,000,000 like the other two sources.
              this.lastValidSeedRepRate = lastseed1InHz/(double)1000000;
            }
            else
            {
              // 0 is not -1, so later calls will not search again.
              this.lastValidSeedRepRate = 0;
            }
          }
          dataLogger.iSerial.ReadTimeout = timeo;
          dataLogger.RestoreMutexTimeout(origorigtimeout,lastmutextimeout);
          dataLogger.iSerial.ReleaseMutex();
        }
      }
      // Refreshes for any positive result, even after a match already refreshed inside the search.
      if (this.lastValidSeedRepRate > 0)
      {
        FillOutputRepRateComboBox();
        UpdateOutputRepRateDisplay();
      }
    }

    /// <summary>
    /// Resets all head and OS image fields, then treats each token of the comma/colon split as a
    /// key and the next token as its value. A key missing from comVal leaves its fields at 0 or
    /// empty.
    /// </summary>
    void ParseVersionInfo(string comVal)
    {
      string[] txtList   = comVal.Split(new char[] {',', ':'});
      char[] chrList = new char[] {'-',' '};
      string[] bsVal = null;
      headVersion = "";
      headMajor   = 0;
      headMinor   = 0;
      headBuild   = 0;
      osImageMajor = 0;
      osImageMinor = 0;
      osImageBeta  = 0;
      int index = 0;
      // GetUpperBound(0) is Length-1, so the loop stops before the last token, which has no value
      // after it.
      while (index < txtList.GetUpperBound(0))
      {
        txtList[index] = txtList[index].Trim(chrList);
        // The value is split on dots. With two or three parts, trailing non-digit characters are
        // stripped from the last part, so "7b" becomes "7".
        bsVal = txtList[index+1].Trim(chrList).Split(new char[] {'.'});
        int max;
        if (bsVal.GetUpperBound(0) == 2)
          max = 2;
        else
        if (bsVal.GetUpperBound(0) == 1)
          max = 1;
        else
          max = -1;
        if (max > 0)
        {
          while (bsVal[max].Length > 0 
            && !Char.IsDigit(bsVal[max][bsVal[max].Length-1]))
            bsVal[max] = bsVal[max].Substring(0,bsVal[max].Length-1);
        }
        switch (txtList[index])
        {
        // Example: "Head version: 1.541.7b" gives headVersion "1.541.7", headMajor 1, headMinor
        // 541 and headBuild 7. One trailing non-digit is also removed from major and minor, but
        // only after headVersion is built.
        case "Head version":
          if (bsVal.GetUpperBound(0) == 2)
          {
            headVersion = bsVal[0] + "." + bsVal[1] + "." + bsVal[2];
            if (!Char.IsDigit(bsVal[0][bsVal[0].Length-1]))
              bsVal[0]  = bsVal[0].Substring(0,bsVal[0].Length-1);
            if (!Char.IsDigit(bsVal[1][bsVal[1].Length-1]))
              bsVal[1]  = bsVal[1].Substring(0,bsVal[1].Length-1);
            Int32.TryParse(bsVal[0],out headMajor);
            Int32.TryParse(bsVal[1],out headMinor);
            Int32.TryParse(bsVal[2],out headBuild);
          }
          break;
        // The OS image value is split again on dots and colons without stripping. Three parts give
        // major, minor and beta, and two give major and minor with beta 0.
        case "OS Image":
          bsVal = txtList[index+1].Trim(chrList).Split(new string[] {".",":"},StringSplitOptions.None);
          if (bsVal.GetUpperBound(0) == 2)
          {
            Int32.TryParse(bsVal[0],out osImageMajor);
            Int32.TryParse(bsVal[1],out osImageMinor);
            Int32.TryParse(bsVal[2],out osImageBeta);
          }
          else if (bsVal.GetUpperBound(0) == 1)
          {
            Int32.TryParse(bsVal[0],out osImageMajor);
            Int32.TryParse(bsVal[1],out osImageMinor);
            osImageBeta  = 0;
          }
          break;
        }
        index++;
      }
    }
        /// <summary>
        /// Reads the BS parameter into hardwareVersionString and walks it with the same key/value
        /// scheme as ParseVersionInfo. The PCBA and FPGA fields are reset only when the read
        /// succeeds.
        /// </summary>
        void ReadHardwareVersion()
        {
            hardwareVersionString = "";
            if (dataLogger.iSerial.GetParam("BS", out hardwareVersionString))
            {
                char[] txtDelimiters = new char[] { ',', ':' };
                char[] chrList = new char[] { '-', ' ' };
                string[] txtList = hardwareVersionString.Split(txtDelimiters);
                headPcbaMajor = "";
                headPcbaMinor = "";
                fpgaMajor = 0;
                fpgaMinor = 0;
                int index = 0;
                while (index < txtList.GetUpperBound(0))
                {
                    txtList[index] = txtList[index].Trim(chrList);
                    string[] bsVal;
                    bsVal = txtList[index + 1].Trim(chrList).Split('.');
                    int max;
                    if (bsVal.GetUpperBound(0) == 2)
                        max = 2;
                    else
                        if (bsVal.GetUpperBound(0) == 1)
                        max = 1;
                    else
                        max = -1;
                    if (max > 0)
                    {
                        while (bsVal[max].Length > 0 && !Char.IsDigit(bsVal[max][bsVal[max].Length - 1]))
                            bsVal[max] = bsVal[max].Substring(0, bsVal[max].Length - 1);
                    }
                    switch (txtList[index])
                    {
                        case "Head PCBA Major":
                            // Split always yields at least one part, so the major part is always
                            // taken. The minor part is taken only when there are exactly two
                            // parts.
                            if (bsVal.GetLength(0) >= 1)
                                headPcbaMajor = bsVal[0];
                            if (bsVal.GetLength(0) == 2)
                                headPcbaMinor = bsVal[1];
                            break;

                        case "Head FPGA Version":
                            // Needs exactly two parts. A minor part containing "_V180" is cut at
                            // its first underscore, so "3.12_V180" gives fpgaMajor 3 and fpgaMinor
                            // 12.
                            if (bsVal.Length == 2)
                            {
                                if (bsVal[1].Contains("_V180"))
                                    bsVal[1] = bsVal[1].Substring(0, bsVal[1].IndexOf('_'));
                                Int32.TryParse(bsVal[0], out fpgaMajor);
                                Int32.TryParse(bsVal[1], out fpgaMinor);
                            }
                            break;
                    }
                    index++;
                }
            }
        }
    }
}
