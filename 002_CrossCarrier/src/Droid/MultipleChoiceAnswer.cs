/*
 * Tracks the selection state of a multiple-choice question. Each Answer<T> wraps one option with
 * its selected and click-disabled flags, and MultipleChoiceAnswer<T> owns the list. The
 * constructor seeds selection from persisted ApAssetAnswer values, locks options drawn from a set
 * according to the template type, and initialises EnableNextButton. SetChecked then toggles one
 * option, clears others by the single-answer or exclusive-option rules, and recomputes
 * EnableNextButton. Set and exclusive handling run only when T is exactly ApAssetAnswer.
 */
using CrossCarrier.JalteVex.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CrossCarrier.Droid
{
    public class Answer<T> where T : class
    {
        public T AnswerObject { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Written only by the constructor's set rules; SetChecked does not consult it.
        /// </summary>
        public bool DisableClick { get; set; }
    }

    public class MultipleChoiceAnswer<T> where T :class
    {
        /// <summary>
        /// Decides both which locking rules the constructor applies and which deselection rules
        /// SetChecked applies.
        /// </summary>
        public TemplateType type;

        public List<Answer<T>> AnswerList { get; set; }

        public bool EnableNextButton { get; set; }

        /// <summary>
        /// True when at least one option has is_displayed_from_set set to true.
        /// </summary>
        public bool IsSetQuestion { get; set; }

        /// <summary>
        /// True only when a set option is also persisted with value true.
        /// </summary>
        public bool IsAnySetQuestionSetToTrue { get; set; }

        /// <summary>
        /// True only when the set rules left every option disabled.
        /// </summary>
        public bool IsUnAlterableSetQuestion { get; set; }


        /// <summary>
        /// The list is stored by reference, so the flags written here change the caller's Answer
        /// objects.
        /// </summary>
        public MultipleChoiceAnswer(List<Answer<T>> inAnswerList, TemplateType inType)
        {
            AnswerList = inAnswerList;
            type = inType;

            // typeof equality is exact, so a subclass of ApAssetAnswer skips this whole block, and
            // only EnableNextButton is computed.
            if (typeof(T) == typeof(ApAssetAnswer))
            {
                for (int i = 0; i < AnswerList.Count; i++)
                {
                    if (typeof(T) == typeof(ApAssetAnswer))
                    {
                        //This is for Persisted set of values
                        bool? isSelected = (AnswerList[i].AnswerObject as ApAssetAnswer).value;

                        // Only a persisted true selects the option; false or null leaves
                        // IsSelected as supplied.
                        if (isSelected == true)
                        {
                            AnswerList[i].IsSelected = true;
                        }
                    }
                }

                // Each as-cast assumes a non-null ApAssetAnswer in AnswerObject; reading a member
                // through a null throws.
                IsSetQuestion = AnswerList.Where(answer => (answer.AnswerObject as ApAssetAnswer).is_displayed_from_set == true).Any();


                if(IsSetQuestion)
                {
                    IsAnySetQuestionSetToTrue = AnswerList.Where(answer => (answer.AnswerObject as ApAssetAnswer).is_displayed_from_set == true
                                                                 && (answer.AnswerObject as ApAssetAnswer).value == true).Any();

                    //if QuestionType is Multiple Answer then Disable only Set Values, else Disable all values when any of the element 
                    //is set to true
                    if (type == TemplateType.MultipleChoiceMultipleAnswer)
                    {
                        // Example: A is from the set and true, B is exclusive, C is neither. A and
                        // B get DisableClick and C stays clickable.
                        for (int i = 0; i < AnswerList.Count; i++)
                        {
                            if ((AnswerList[i].AnswerObject as ApAssetAnswer).is_displayed_from_set == true)
                            {
                                AnswerList[i].DisableClick = true;
                            }

                            if((AnswerList[i].AnswerObject as ApAssetAnswer).is_exclusive == true && IsAnySetQuestionSetToTrue)
                            {
                                AnswerList[i].DisableClick = true;
                            }
                        }
                    }
                    else if(type == TemplateType.MultipleChoiceSingleAnswer)
                    {
                        // A true set value locks every option, so the persisted single choice
                        // cannot be swapped; otherwise only the set options are locked.
                        if(IsAnySetQuestionSetToTrue)
                        {
                            for (int i = 0; i < AnswerList.Count; i++)
                            {
                                if (typeof(T) == typeof(ApAssetAnswer))
                                {
                                    AnswerList[i].DisableClick = true;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < AnswerList.Count; i++)
                            {
                                if (typeof(T) == typeof(ApAssetAnswer))
                                {
                                    if ((AnswerList[i].AnswerObject as ApAssetAnswer).is_displayed_from_set == true)
                                    {
                                        AnswerList[i].DisableClick = true;
                                    }
                                }
                            }
                        }
                    }

                    // With options A, B and C from the example above this is false, because C is
                    // still clickable.
                    IsUnAlterableSetQuestion = AnswerList.All(answer => answer.DisableClick == true);
                }
                else
                {
                    // Both flags are reset explicitly when no option comes from a set.
                    IsUnAlterableSetQuestion = false;
                    IsSetQuestion = false;
                }
            }

            // Computed for every T, so the button starts enabled when any option is already
            // selected, whether persisted or pre-set by the caller.
            EnableNextButton = AnswerList.Where(answer => answer.IsSelected == true).Any();
        }

        /// <summary>
        /// Toggles the option at position and then applies the deselection rules. Positions at or
        /// past Count are ignored, but only the upper bound is checked.
        /// </summary>
        public void SetChecked(int position)
        {
            if (position < AnswerList.Count)
            {
                AnswerList[position].IsSelected = !AnswerList[position].IsSelected;

                if (type == TemplateType.MultipleChoiceMultipleAnswer)
                {
                    if (typeof(T) == typeof(ApAssetAnswer))
                    {
                        // Toggling comes first, so this clears every other option whether the
                        // exclusive one was just checked or unchecked. Example: with A and C
                        // selected, tapping exclusive B leaves only B.
                        if ((AnswerList[position].AnswerObject as ApAssetAnswer).is_exclusive)
                        {
                            for (int i = 0; i < AnswerList.Count; i++)
                            {
                                if (i != position)
                                    AnswerList[i].IsSelected = false;
                            }
                        }

                        // Tapping an ordinary option clears only exclusive ones, so ordinary
                        // options combine. Example: with B selected, tapping A selects A and
                        // clears B.
                        if (!(AnswerList[position].AnswerObject as ApAssetAnswer).is_exclusive)
                        {
                            for (int i = 0; i < AnswerList.Count; i++)
                            {
                                if (i != position && (AnswerList[i].AnswerObject as ApAssetAnswer).is_exclusive)
                                    AnswerList[i].IsSelected = false;
                            }
                        }
                    }
                }
                else if (type == TemplateType.MultipleChoiceSingleAnswer)
                {
                    // Radio behaviour: at most one option stays selected, and tapping the selected
                    // one again leaves none.
                    for (int i = 0; i < AnswerList.Count; i++)
                    {
                        if (i != position)
                            AnswerList[i].IsSelected = false;
                    }
                }

                // Stops at the first selected option with true; if none is selected, each pass
                // writes false, so the flag ends false.
                for (int i = 0; i < AnswerList.Count; i++)
                {
                    if (AnswerList[i].IsSelected)
                    {
                        EnableNextButton = true;
                        break;
                    }

                    EnableNextButton = false;
                }
            }
        }
    }
}
