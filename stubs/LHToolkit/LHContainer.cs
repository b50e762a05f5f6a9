// Stand-in for the LHToolkit lock puzzle package; not its code.
using UnityEngine;

namespace LHToolkit
{
    public class LHContainer : MonoBehaviour
    {
        /// <summary>Brings up the puzzle by activating its object.</summary>
        public void Activate()
        {
            gameObject.SetActive(true);
        }
    }
}
