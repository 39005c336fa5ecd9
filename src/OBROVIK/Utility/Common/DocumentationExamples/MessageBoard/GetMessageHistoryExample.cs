/*
 * Builds a sample message board history for documentation as a list of two items with fixed titles
 * and bodies. Both items carry the current local time.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;

namespace OBROVIK.Utility.Common.DocumentationExamples.MessageBoard
{
    public class GetMessageHistoryExample : IProvideExamples
    {
        public object GetExamples()
        {
            var response = new List<MessageBoardHistoryItem>();

            // SendTime uses DateTime.Now, so the values change on each call, and the two items may
            // differ by a tick.
            MessageBoardHistoryItem item1 = new MessageBoardHistoryItem 
            { 
                Title = "title1",
                Body = "body1",
                SendTime = DateTime.Now
            };

            MessageBoardHistoryItem item2 = new MessageBoardHistoryItem
            {
                Title = "title2",
                Body = "body2",
                SendTime = DateTime.Now
            };

            response.Add(item1);
            response.Add(item2);

            return response;
        }
    }
}
