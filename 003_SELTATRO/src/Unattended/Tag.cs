namespace Unattended
{
    /// <summary>
    /// A tag read at a site during one truck visit.
    /// </summary>
    public class Tag
    {
        public Tag(int Site, string Number)
        {
            this.Site = Site;
            this.Number = Number;
        }

        public int Site { get; private set; }

        public string Number { get; private set; }
    }
}
