/*
 * Player event carrying a float zOrder, with finalType set to this class to identify its kind.
 */
using UnityEngine;
namespace syvefen
{
    public class PLAYER_BREAk_INPUT : PLAYER_Event
    {
        public float zOrder;

        public PLAYER_BREAk_INPUT(GameObject sender, float zOrder)
            : base(sender)
        {
            this.zOrder = zOrder;
            this.finalType = typeof(PLAYER_BREAk_INPUT);
        }
    }
}
