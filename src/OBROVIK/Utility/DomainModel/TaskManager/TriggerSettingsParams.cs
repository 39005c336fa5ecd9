/*
 * Holds event occurrence and unresolved time settings. The constructor creates both, so neither is
 * null on a new instance.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager
{
	public class TriggerSettingsParams
	{
        public TriggerSettingsParams()
        {
            occurence = new EventOccurence();
            time = new UnresolvedTime();
        }

        public EventOccurence occurence
        { get; set; }


        public UnresolvedTime time
        { get; set; }
    }

}
