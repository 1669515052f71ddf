/*
 * Tells single-answer multiple-choice templates apart from multiple-answer ones.
 */
namespace CrossCarrier.Droid
{
    public enum TemplateType
    {
        MultipleChoiceSingleAnswer,
        MultipleChoiceMultipleAnswer
    }
}
