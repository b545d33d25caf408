/*
 * Process-wide static state: request flags, tag names and values, and the connection details
 * SetCommunication records.
 */
using System;
using System.Windows.Forms;

class Globals
{
    public static bool IsCompoletRequest = false;

    public static bool IsCompoletWriteRequest = false;

    public static object[] g_arrayObjects = null;

    public static int LocalPort;

    public static String PeerAddress;

    public static string[] g_arrayTagName;

}
