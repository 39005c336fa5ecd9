namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// One message of the device's message board. Id 0 marks a message the device has not stored
    /// yet; Type, PlaceToShow and DeviceToShow hold the names the message board convertors use.
    /// </summary>
    public sealed class MessageBoard
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        public int Priority { get; set; }

        public bool PriorityShow { get; set; }

        public string Type { get; set; }

        public string PlaceToShow { get; set; }

        public string DeviceToShow { get; set; }

        public DateTimeEntry LastUpdate { get; set; }
    }
}
