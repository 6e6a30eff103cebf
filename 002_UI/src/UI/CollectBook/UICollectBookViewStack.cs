/*
 * A stack of collection book views where only the top view is open. Push closes the current top
 * before opening the new view. Pop closes the removed view and reopens the one below. AllPop
 * closes views one at a time, while Destroy discards them without any open or close calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UI.Unit;
using System.Collections;
using UI.CollectBook;
using Controllers;
namespace UI.CollectBook
{
    public class UICollectBookViewStack : Stack<UICollectBook>
    {

        public UICollectBookViewStack() : base()
        {

        }

        public void Initialize()
        {
        }

        /// <summary>
        /// This hides Stack.Push, so the close/open steps run only when called through this type.
        /// </summary>
        public void Push(UICollectBook kCollectBookContent)
        {
            if (Count > 0)
                Peek().CloseContent();

            base.Push(kCollectBookContent);
            kCollectBookContent.OpenContent();
        }

        /// <summary>
        /// Hides Stack.Pop as well. An empty stack throws, and a view not implementing
        /// ICollectBookOpenClose gives null here.
        /// </summary>
        public new void Pop()
        {
            ICollectBookOpenClose kCollectBookContentClose = base.Pop() as ICollectBookOpenClose;
            kCollectBookContentClose.CloseContent();

            if (Count > 0)
            {
                ICollectBookOpenClose kCollectBookContentOpen = Peek() as ICollectBookOpenClose;
                kCollectBookContentOpen.OpenContent();
            }
        }

        public void AllPop()
        {
            // Each view is closed in turn and each lower view briefly reopens: [A,B,C] gives C
            // closed, B opened, B closed, A opened, A closed.
            while (Count > 0)
                Pop();

            Clear();
        }

        public void Destroy()
        {
            // base.Pop skips CloseContent, so views are dropped in whatever open state they are
            // in.
            while (Count > 0)
                base.Pop();

            Clear();
        }
    }
}
