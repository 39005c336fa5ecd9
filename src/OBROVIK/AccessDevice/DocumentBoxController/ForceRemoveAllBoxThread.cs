using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DocumentBoxController.ValueObjects;
using OBROVIK.Utility.Ioc;
namespace OBROVIK.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// Removes the given boxes by force: the documents of each box first, then the box. With a
    /// callback it runs on its own thread and reports the total and the removed box count after
    /// each box.
    /// </summary>
    public class ForceRemoveAllBoxThread
    {
        private static readonly Lazy<ILogger<ForceRemoveAllBoxThread>> lazyLogger = IoC.Instance().GetLazy<ILogger<ForceRemoveAllBoxThread>>();

        private readonly IDocumentBoxController controller;
        private readonly BoxListValue removeBoxList;
        private readonly CallBack callback;

        /// <summary>
        /// ForceRemoveAllBoxThread Constructor
        /// </summary>
        /// <param name="controller">Document Box Controller</param>
        /// <param name="removeBoxList">Remove Box List</param>
        /// <param name="callback">Callback, or null to remove the boxes with ForceRemoveAllBox</param>
        public ForceRemoveAllBoxThread(IDocumentBoxController controller, BoxListValue removeBoxList, CallBack callback)
        {
            this.controller = controller;
            this.removeBoxList = removeBoxList;
            this.callback = callback;

            if (callback != null)
            {
                Thread thread = new Thread(Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Remove all boxes by force
        /// </summary>
        /// <returns>Removed Box List</returns>
        public BOX_REMOVED_LIST ForceRemoveAllBox()
        {
            List<REMOVE_INFO> removeInfos = new List<REMOVE_INFO>();
            int totalBox = removeBoxList.Boxes.Count;
            int removedBox = 0;

            foreach (BoxValue box in removeBoxList.Boxes)
            {
                string boxNumber = box.BoxNumber.ToString();
                DocumentListValue documents = controller.getDocList(box.BoxType, boxNumber, box.BoxPassword);
                if (documents != null && documents.Documents.Count > 0)
                {
                    controller.removeDoc(box.BoxType, boxNumber, box.BoxPassword, documents);
                }

                BOX_REMOVED_LIST removed = controller.removeBox(new BoxListValue(new List<BoxValue> { box }));
                if (removed != null && removed.RemoveInfo != null)
                {
                    removeInfos.AddRange(removed.RemoveInfo);
                }

                removedBox++;
                if (callback != null)
                {
                    callback(totalBox, removedBox);
                }
            }

            BOX_REMOVED_LIST ret = new BOX_REMOVED_LIST();
            if (removeInfos.Count > 0)
            {
                ret.RemoveInfo = removeInfos.ToArray();
            }
            return ret;
        }

        private void Run()
        {
            try
            {
                ForceRemoveAllBox();
            }
            catch (Exception ex)
            {
                lazyLogger.Value.LogError("ForceRemoveAllBox: " + ex.Message);
            }
        }
    }
}
