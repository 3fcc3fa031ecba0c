/*
 * Provides fixed name and identifier strings as static read-only properties, each returning a
 * constant.
 */
using UnityEngine;

public class App : MonoBehaviour
{
    public static string Name { get { return "test"; } }
    public static string FacebookAppId { get { return "000"; } }
    public static string VKontakteAppId { get { return "000"; } }
    public static string OdnoklassnikiAppId { get { return "000"; } }
    public static string OdnoklassnikiSecretId { get { return "000"; } }
}
