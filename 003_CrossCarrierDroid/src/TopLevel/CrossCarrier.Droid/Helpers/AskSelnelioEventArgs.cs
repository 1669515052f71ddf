using System;
using CrossCarrier.AskSelnelio;

namespace CrossCarrier.Droid
{
    public class AskSelnelioEventArgs : EventArgs
    {
        public int Position { get; set; }
        public bool IsNextButtonEnabled { get; set; }
        public AskSelnelioResultManager ResultManager { get; set; }
        public AssetItem ResultAssetItem { get; set; }

        public AskSelnelioEventArgs()
        {
        }

        public AskSelnelioEventArgs(bool inIsNextButtonEnabled)
        {
            IsNextButtonEnabled = inIsNextButtonEnabled;
        }

        public AskSelnelioEventArgs(bool inIsNextButtonEnabled, AskSelnelioResultManager inResultManager)
        {
            IsNextButtonEnabled = inIsNextButtonEnabled;
            ResultManager = inResultManager;
        }

        public AskSelnelioEventArgs(bool inIsNextButtonEnabled,  AssetItem inResultAssetItem)
        {
            IsNextButtonEnabled = inIsNextButtonEnabled;
            ResultAssetItem = inResultAssetItem;
        }

        public AskSelnelioEventArgs(bool inIsNextButtonEnabled, AskSelnelioResultManager inResultManager, AssetItem inResultAssetItem)
        {
            IsNextButtonEnabled = inIsNextButtonEnabled;
            ResultManager = inResultManager;
            ResultAssetItem = inResultAssetItem;
        }
    }
}
