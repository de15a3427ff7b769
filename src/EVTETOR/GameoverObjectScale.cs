/*
 * Makes an object shrink into place each time it is enabled: it starts at scale 2, and Update
 * lowers x and y by speedScale per second until x reaches 1, then snaps the scale to exactly 1.
 */
using UnityEngine;

namespace EVTETOR
{
    public class GameoverObjectScale : MonoBehaviour
    {
        private bool isScale;
        private float speedScale = 5;

        private void OnEnable()
        {
            isScale = true;
            transform.localScale = new Vector3(2, 2, 2);            
        }

        void Update()
        {
            if (isScale)
            {
                Vector3 scaleNew = transform.localScale;
                scaleNew.x -= Time.deltaTime * speedScale;
                scaleNew.y -= Time.deltaTime * speedScale;

                // At 5 per second, going from 2 to 1 takes about 0.2 s, and z stays at 2 until the
                // snap.
                if (scaleNew.x <= 1)
                {
                    isScale = false;
                    transform.localScale = Vector3.one;
                }
                else
                {
                    transform.localScale = scaleNew;
                }
            }
        }
    }
}
