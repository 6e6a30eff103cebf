/*
 * Shows the first count objects in Stacks and hides the rest; counts above the list size are
 * capped, and zero or negative counts hide all.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class UIKateStack : MonoBehaviour
    {
        //stack 표시는 낙낙칸 UI임
        public List<GameObject> Stacks;

        public void SetStackCount(int count)
        {
            if (count > Stacks.Count)
                count = Stacks.Count;

            Stacks.ForEach(go => go.SetActive(false));

            for (int i = 0; i < count; ++i)
            {
                Stacks[i].SetActive(true);
            }
        }
    }
}
