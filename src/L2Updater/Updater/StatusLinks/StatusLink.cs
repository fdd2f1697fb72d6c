/*
 * One server status entry read from a status URL; ToString gives "id value".
 */
namespace L2Updater.Updater.StatusLinks
{
    public class StatusLink
    {
        public string Url { get; set; }
        public string Id { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return (this.Id + " " + this.Value);
        }
    }
}
