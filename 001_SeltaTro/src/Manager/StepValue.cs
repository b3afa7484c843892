namespace Manager
{
    /// <summary>One row of the diagnostics entries grid: a step of the local station's sequence and what was entered.</summary>
    public class StepValue
    {
        public StepValue(int stepNumber, string fieldName, string entry)
        {
            StepNumber = stepNumber;
            FieldName = fieldName;
            Entry = entry;
        }

        public int StepNumber { get; private set; }

        public string FieldName { get; private set; }

        public string Entry { get; private set; }
    }
}
