/*
 * Stores MessageButton items in the list inherited from CollectionBase, casting them back out
 * through the indexer.
 */
using System;
using System.Collections;

namespace Hand.Fendevio.Lambda
{
    [Serializable]
    public class MessageButtonCollection : CollectionBase
    {
        public MessageButtonCollection() {}
        public MessageButton this[int index]
        {
            get { return  (MessageButton)List[index];  }
            set { List[index] = value; }
        }

        public int Add(MessageButton value)
        {
            return List.Add(value);
        }

        public void AddRange(MessageButton[] cs_)
        {
          // Goes straight to InnerList, so CollectionBase's OnInsert and OnValidate hooks don't
          // run here, unlike Add.
          this.InnerList.AddRange(cs_);
        }
    }
}
