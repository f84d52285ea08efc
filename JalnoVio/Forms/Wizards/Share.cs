namespace JalnoVio.Forms.Wizards
{
    /// <summary>
    /// A disk share of this machine: its UNC path and the local folder behind it.
    /// </summary>
    public class Share
    {
        public string SharedPath { get; set; }
        public string Path { get; set; }
    }
}
