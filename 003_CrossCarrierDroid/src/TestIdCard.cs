namespace CrossCarrier.Droid
{
    // An ID card photographed to a file: IdCardViewPagerAdapter shows the front image from its file path.
    public class TestIdCard
    {
        public string frontImageLocation;
    }
}
