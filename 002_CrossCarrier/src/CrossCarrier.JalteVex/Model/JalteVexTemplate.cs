namespace CrossCarrier.JalteVex.Model
{
    /// <summary>
    /// The screen template a symptom-checker asset is shown with.
    /// </summary>
    public enum JalteVexTemplate
    {
        None,
        MemberSelection,
        AgeGenderSelection,
        SymptomList,
        Standard,
        StandardMCSA,
        StandardMCSASet,
        StandardMCMA,
        StandardMCMASet,
        StandardYesNo,
        Form,
        FormQuestionText,
        FormQuestionValue,
        QuestionText,
        QuestionValue,
        Recommendation,
        Report,
        Stop,
        HotSpot
    }
}
