namespace DraveLia
{
    /// <summary>
    /// The FieldMax II power meter as PowerMeter calls it: FieldMax2LibWrapper under the names PowerMeter uses.
    /// </summary>
    class FieldMaxIIMeter : FieldMax2LibWrapper
    {
        public string Id { get { return SerialNumber; } }

        public bool ReadPower(out float power)
        {
            return TryGetPressure(out power);
        }
    }
}
