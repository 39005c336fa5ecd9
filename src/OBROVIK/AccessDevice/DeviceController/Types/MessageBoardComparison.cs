namespace OBROVIK.AccessDevice.DeviceController.Types
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// MessageBoard collection comparison.
    /// </summary>
    public sealed class MessageBoardComparison : List<MessageBoard>
    {
        /// <summary>
        /// Compares the device's message boards (first) with the set ones (second) whatever their
        /// order, since the device lists its messages in its own order: both hold as many items and
        /// every set item has a device item with the same title, body, type, places to show and
        /// priority display. Ids are not compared: a new message has none until the device gives it.
        /// </summary>
        /// <param name="firstCollection">The first collection.</param>
        /// <param name="secondCollection">The second collection.</param>
        /// <returns>True in case both collections are equal.</returns>
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }

            if (firstCollection == null || secondCollection == null || firstCollection.Count != secondCollection.Count)
            {
                return false;
            }

            foreach (object setItem in secondCollection)
            {
                bool found = false;
                foreach (object deviceItem in firstCollection)
                {
                    if (SameContent(deviceItem as MessageBoard, setItem as MessageBoard))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool SameContent(MessageBoard device, MessageBoard set)
        {
            if (device == null || set == null)
            {
                return device == set;
            }

            return device.Title == set.Title
                && device.Body == set.Body
                && device.Type == set.Type
                && device.PlaceToShow == set.PlaceToShow
                && device.DeviceToShow == set.DeviceToShow
                && device.PriorityShow == set.PriorityShow;
        }
    }
}
