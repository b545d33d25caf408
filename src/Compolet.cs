/*
 * Wraps one OMRON CIP controller object: the constructor picks CJ2, NE1S or NJ from the static
 * settingsModelType, and GetActiveCompoletInstance returns that object as a CIPPlcCompolet.
 * SetCommunication sets the local port, peer address and connection settings on it, turns it
 * active, and copies the port and address into Globals. EnumerateAllTags and ReadMultipleTags read
 * variable names and values through the same object. settingsModelType must be set before
 * construction, because a missing or unknown model leaves every instance null and each call then
 * throws.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using OMRON.Compolet.CIP;

class Compolet : IDisposable
{


    /// <summary>
    /// Read once per construction, so changing it later affects only instances created afterwards.
    /// </summary>
    public static string settingsModelType;
    #region Code ファイル
    public OMRON.Compolet.CIP.CJ2Compolet  CJ2CompoletInstance;
    public OMRON.Compolet.CIP.NE1SCompolet NE1SCompoletInstance;
    public OMRON.Compolet.CIP.NJCompolet   NJCompoletInstance;

    /// <summary>
    /// CIP_LocalPort
    /// </summary>
    public int m_LocalPort = 0;

    /// <summary>
    /// PeerAddress
    /// </summary>
    public string m_PeerAddress = "";

    /// <summary>
    /// GetActiveCompoletInstance dispatches on this copy, not on the static setting.
    /// </summary>
    private string modelType;

    /// <summary>
    /// Takes modelType from settingsModelType and creates that model's instance; any other type creates none.
    /// </summary>
    public Compolet()
    {
        modelType = settingsModelType;
        if (modelType == "CJ2")
        {
            CJ2CompoletInstance = new OMRON.Compolet.CIP.CJ2Compolet();
        }
        else if (modelType == "NE1S")
        {
            NE1SCompoletInstance = new OMRON.Compolet.CIP.NE1SCompolet();
        }
        else if (modelType == "NJ")
        {
            NJCompoletInstance = new NJCompolet();
        }
    }

    /// <summary>
    /// Only drops the references and forces a collection; no method is called on the released
    /// objects.
    /// </summary>
    private void ReleaseInstances()
    {
        if (CJ2CompoletInstance != null)
        {
            CJ2CompoletInstance = null;
        }
        if (NE1SCompoletInstance != null)
        {
            NE1SCompoletInstance = null;
        }
        if (NJCompoletInstance != null)
        {
            NJCompoletInstance = null;
        }
        GC.Collect();
    }
    
    /// <summary>
    /// Each property goes through GetActiveCompoletInstance, so an unknown model or null instance
    /// throws before anything is set. Active is set last, after address, connection type and
    /// timeout are in place. The method returns true whenever it completes, so failures show up
    /// only as exceptions.
    /// </summary>
    public bool SetCommunication(int nLocalPort, String szPeerAddress)
    {
        this.GetActiveCompoletInstance().UseRoutePath = false;
        this.GetActiveCompoletInstance().LocalPort = nLocalPort;
        this.GetActiveCompoletInstance().PeerAddress = szPeerAddress;
        Globals.LocalPort   = nLocalPort;
        Globals.PeerAddress = szPeerAddress;

        this.GetActiveCompoletInstance().ConnectionType = OMRON.Compolet.CIP.ConnectionType.UCMM;
        this.GetActiveCompoletInstance().ReceiveTimeLimit = 800L;
        this.GetActiveCompoletInstance().Active = true;

        return true;
    }

    public string[] EnumerateAllTags()
    {
        int i;

        // An empty name list gives an empty array; otherwise each name is copied in order.
        string[] variables = new string[this.GetActiveCompoletInstance().VariableNames.Length];

        String[] variableNamesArray;
        variableNamesArray = this.GetActiveCompoletInstance().VariableNames;
        
        for (i = 0; i < variableNamesArray.Length; i++)
        {
            variables[i] = variableNamesArray[i];
        }

        return variables;
    }

    /// <summary>
    /// The result is positional: for tags {"A","B"}, element 0 holds A's value and element 1 holds
    /// B's value. A null tag array throws on Length.
    /// </summary>
    public object[] ReadMultipleTags(string[] arrayTags)
    {
        int i;

        int length = arrayTags.Length;
        string[] variables = new string[length];
        i = 0;
        // Without this guard the do-while would run once on an empty array and index element 0.
        if (0 < length)
        {
            do
            {
                variables[i] = arrayTags[i];
                i = i + 1;
            } while (i < length);
        }
        object[] array = new object[variables.Length];
        object[] result;
        try
        {
            // Values are looked up by name, and the Hashtable indexer gives null for a name
            // missing from the returned dictionary, so that slot stays null.
            Hashtable hashtable = new Hashtable(this.GetActiveCompoletInstance().ReadVariableMultiple(variables));
            i = 0;
            while (i < variables.Length)
            {
                array[i] = hashtable[variables[i]];
                i = i + 1;
            }
            result = array;
        }
        catch (System.Exception)
        {
            throw;
        }
        return result;
    }

    /// <summary>
    /// Throws when the selected model's instance is null, so callers never receive null.
    /// </summary>
    public CIPPlcCompolet GetActiveCompoletInstance()
    {
        if (modelType == "CJ2")
        {
            if (this.CJ2CompoletInstance != null)
            {
                return this.CJ2CompoletInstance;
            }
            else
            {
                throw new System.Exception("CJ2CompoletInstance null reference");
            }
        }
        else
        {
            if (modelType == "NE1S")
            {
                if (this.NE1SCompoletInstance != null)
                {
                    return this.NE1SCompoletInstance;
                }
                else
                {
                    throw new System.Exception("NE1SCompoletInstance null reference");
                }
            }
            else if (modelType == "NJ")
            {
                if (this.NJCompoletInstance != null)
                {
                    return this.NJCompoletInstance;
                }
                else
                {
                    throw new System.Exception("NJCompoletInstance null reference,  please check the CIPCompolet.dll version it must be at least 1.3.1.0");
                }
            }
        }

        // Reached when modelType is none of the three names, including null.
        throw new System.Exception("No valid modelType Selected");
    }

    protected virtual void Dispose(
          bool disposing)
    {
        // With disposing false nothing is released.
        if (disposing)
        {
            ReleaseInstances();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
