/*
 * Named int values 0 to 5 for six screen placements. They are static fields, not constants, so
 * they can be reassigned.
 */
using UnityEngine;

public class OutbidBannerPositions  {
    public static int TOP = 0;
    public static int BOTTOM = 1;
    public static int TOP_RIGHT = 2;
    public static int TOP_LEFT = 3;
    public static int BOTTOM_RIGHT = 4;
    public static int BOTTOM_LEFT = 5;

}
