// Replacement of UIWidgets' accordion (not its maker's code): items whose content shows when open; a click of an item's toggle object toggles it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UIWidgets
{
    [Serializable]
    public class AccordionItem
    {
        public GameObject ToggleObject;
        public GameObject ContentObject;
        public bool Open;
    }

    public class AccordionItemComponent : MonoBehaviour
    {
        public UnityEvent OnClick = new UnityEvent();
    }

    public class Accordion : MonoBehaviour
    {
        public List<AccordionItem> DataSource = new List<AccordionItem>();

        void Start()
        {
            foreach (var item in DataSource)
            {
                item.ContentObject.SetActive(item.Open);
                item.ToggleObject.GetComponent<AccordionItemComponent>().OnClick.AddListener(() => Toggle(item));
            }
        }

        public void Open(AccordionItem item) { Set(item, true); }
        public void Toggle(AccordionItem item) { Set(item, !item.Open); }

        void Set(AccordionItem item, bool open)
        {
            item.Open = open;
            item.ContentObject.SetActive(open);
        }
    }
}
