/*
 * A one-page Tutorial that adds a Close event, raised by OnClose through SafeInvoke, so nothing
 * happens when there are no subscribers.
 */
using System;
using LSLibrary.AttributeLoader;
using UnityEngine;
using UnityEngine.UI;
using UnityUtility;

namespace Views
{
    public class TutorialFever : Tutorial
    {
        public event EventHandler Close;
        protected override string[] GenerateSuffxes()
        {
            return new[]
            {
                "01"
            };
        }
        
        public void OnClose()
        {
            Close.SafeInvoke(this);
        }
    }
}
