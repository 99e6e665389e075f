/*
 * Named int values 0 to 2 for three banner size choices.
 */
using UnityEngine;

public class OutbidBannerSizes  {

    public static int BANNER = 0;
    public static int MEDIUM_RECTANGLE = 1;
    public static int FULL_BANNER = 2;
}
