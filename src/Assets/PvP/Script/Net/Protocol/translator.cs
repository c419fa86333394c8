/*
 * Declares a message with event name "translate" that carries source language, target language and
 * text fields, but its OnData does nothing with them.
 */
using UnityEngine;

namespace Mp.Pvp
{
    public class SCTranslator : OSNet.SCMessage
    {
        public string langFrom;
        public string langTo;
        public string text;

        public SCTranslator()
        {
        }

        public override string GetEvent()
        {
            return "translate";
        }

        public override void OnData()
        {

        }
    }
}
