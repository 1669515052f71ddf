namespace CrossCarrier.JalteVex.Model
{
    /// <summary>
    /// Unlike ApAssetAction, the text fields here are left null.
    /// </summary>
    public class ApAssetToDo : ApAssetBase
    {
        public string todo_type { get; set; }
        public string description { get; set; }
        public string priority { get; set; }
        public string status { get; set; }

        public ApAssetToDo()
        {
            type = "todo";
        }
    }
}
