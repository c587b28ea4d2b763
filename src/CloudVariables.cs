/*
 * Holds player progress as static fields that every script in the process shares: XP, coins,
 * distance, play time, level, per-city levels and per-vehicle status values. The class has no
 * methods, so other code reads and writes these fields directly.
 */
using UnityEngine;

public class CloudVariables : MonoBehaviour {
    public static int XP;
    public static int Coins;
    public static int Total_KM;
    public static float Total_Seconds;
    public static int Level;
    public static int City_1_Level;
    public static int City_2_Level;
    public static int City_3_Level;
    public static int City_4_Level;
    public static int City_5_Level;
    public static int City_6_Level;

    public static int Auto_1_Status;
    public static int Auto_2_Status;

    public static int Truck_1_Status;
    public static int Truck_2_Status;

    public static int Bus_1_Status;
    public static int Bus_2_Status;
    public static int Bus_3_Status;
    public static int Bus_4_Status;
}
