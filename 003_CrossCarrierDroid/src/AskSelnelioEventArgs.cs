/*
 * Carries what a question view reports when its next-button status is raised: the view's position,
 * whether moving on is allowed, and the selection both as a result manager and as an updated asset
 * item.
 */
using System;
using CrossCarrier.JalteVex;

namespace CrossCarrier.Droid
{
    public class AskSelnelioEventArgs : EventArgs
    {
        public int Position { get; set; }
        public bool IsNextButtonEnabled { get; set; }
        public JalteVexResultManager ResultManager { get; set; }
        public AssetItem ResultAssetItem { get; set; }

        /// <summary>
        /// Each constructor sets only the values it takes; the rest keep their defaults (0, false
        /// or null) until assigned, which is how the question view sets Position.
        /// </summary>
        public AskSelnelioEventArgs()
        {
        }

        public AskSelnelioEventArgs(bool inIsNextButtonEnabled)
        {
            IsNextButtonEnabled = inIsNextButtonEnabled;
        }

        public AskSelnelioEventArgs(bool inIsNextButtonEnabled, JalteVexResultManager inResultManager)
        {
            IsNextButtonEnabled = inIsNextButtonEnabled;
            ResultManager = inResultManager;
        }

        public AskSelnelioEventArgs(bool inIsNextButtonEnabled,  AssetItem inResultAssetItem)
        {
            IsNextButtonEnabled = inIsNextButtonEnabled;
            ResultAssetItem = inResultAssetItem;
        }

        public AskSelnelioEventArgs(bool inIsNextButtonEnabled, JalteVexResultManager inResultManager, AssetItem inResultAssetItem)
        {
            IsNextButtonEnabled = inIsNextButtonEnabled;
            ResultManager = inResultManager;
            ResultAssetItem = inResultAssetItem;
        }
    }
}
