/*
 * Holds a width and height pair, as passed when a banner ad is created.
 */
using UnityEngine;

namespace Tencent.GDT
{
    public class AdSize
    {
        public int width,height;
        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
