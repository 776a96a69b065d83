namespace ValmeNia.Plugin
{
    /// <summary>
    /// Which dashboard the VoCores of one screen kind show, as it is saved. Normalize must run
    /// after loading.
    /// </summary>
    public class DashChoiceSettings
    {
        /// <summary>0 = the DNR dashboard (default), 1 = a Lovely dashboard.</summary>
        public int Main { get; set; }
        /// <summary>The chosen Lovely edition; a name that is no edition of the screen kind reads as its first one.</summary>
        public string Lovely { get; set; } = "";
        /// <summary>Show <see cref="Other"/> instead of the main choice.</summary>
        public bool UseOther { get; set; }
        /// <summary>Any installed dashboard, by name.</summary>
        public string Other { get; set; } = "";

        public void Normalize()
        {
            // Any value other than 1, including negatives, becomes the DNR dashboard.
            Main = Main == 1 ? 1 : 0;
            // Null names become empty; an empty Other leaves the main choice in charge.
            Lovely = Lovely ?? "";
            Other = Other ?? "";
        }
    }
}
