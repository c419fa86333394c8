/*
 * Declares the "ranking" message, which holds a type and a list of players. OnData only logs; it
 * neither stores nor dispatches the list.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using I2.Loc;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCRankings : OSNet.SCMessage
    {
        public int type;
        public List<Player> players;
        public SCRankings()
        {
        }

        public override string GetEvent()
        {
            return "ranking";
        }

        public override void OnData()
        {   
            Debug.Log("SCRankings");
        }

        
    }
}
