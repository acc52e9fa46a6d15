/*
 * Declares the contracts for objects that write themselves to XML or read themselves from it, and
 * that load or save their state.
 */
using System;
using System.Xml;

namespace ScanNTagApplication
{
    interface IXMLWriteable
    {
        bool Write(XmlWriter xmlOut);
    }

    interface IXMLReadable
    {
        bool Read(XmlReader xmlIn);
    }

    /// <summary>
    /// All Serializable Classes must implement Load and Save functions
    /// </summary>
    interface ILoadable
    {
        bool Load();
    }

    interface ISaveable
    {
        bool Save(String xmlSuffix);
    }
}
