// Stand-in for Photon PUN's PhotonStream: the values OnPhotonSerializeView writes for, or reads
// from, other clients. In-process only, not the real network: a plain ordered list of objects.
using System.Collections.Generic;

/// <summary>
/// A stream that is either written (the owner's side) or read (everyone else's side). Values are
/// read back in the order they were written.
/// </summary>
public class PhotonStream
{
    private readonly bool write;
    private readonly List<object> data;
    private int readIndex;

    /// <summary>
    /// A writing stream when write is true, else a reading stream over incomingData.
    /// </summary>
    public PhotonStream(bool write, object[] incomingData)
    {
        this.write = write;
        data = incomingData == null ? new List<object>() : new List<object>(incomingData);
    }

    /// <summary>True on the side that sends its values.</summary>
    public bool isWriting
    {
        get { return write; }
    }

    /// <summary>True on the side that receives values.</summary>
    public bool isReading
    {
        get { return !write; }
    }

    /// <summary>
    /// Appends a value. Only a writing stream takes values.
    /// </summary>
    public void SendNext(object obj)
    {
        if (!write)
        {
            PhotonDispatch.LogError("PhotonStream.SendNext called on a reading stream; the value is dropped.");
            return;
        }
        data.Add(obj);
    }

    /// <summary>
    /// The next value, in writing order; null once the values run out.
    /// </summary>
    public object ReceiveNext()
    {
        if (write)
        {
            PhotonDispatch.LogError("PhotonStream.ReceiveNext called on a writing stream.");
            return null;
        }
        if (readIndex >= data.Count)
        {
            PhotonDispatch.LogError("PhotonStream.ReceiveNext read past the " + data.Count + " values sent.");
            return null;
        }
        return data[readIndex++];
    }
}
