/*
 * Holds the cockpit's list of BisTagElement entries, loaded from an XML resource file and capped
 * at 300, and announces changes through three events. The loading constructor reads the resource
 * through WPF's Application.GetResourceStream, turns each BisTagElement XML element into an object
 * via BisTagElement.CreateBisTagElement, and keeps the result as the shared list. AddBisTagElement
 * appends and raises BisTagElementAdded, while DeleteBisTagElement and RefreshBisTagList only
 * raise their events. GetBisTagElements hands out the live list, so callers and the repository
 * work on the same entries. The class also carries XmlSerializer attributes for writing the list
 * under a BISCockpit root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Xml.Linq;

using Elnovex.BISCockpit.Model;
using System.Xml.Serialization;

namespace Elnovex.BISCockpit.DataAccess
{
    [Serializable]
    [XmlRoot("BISCockpit")]
    [XmlInclude(typeof(BisTagElement))]
    public class BisTagElementRepository
    {
        /// <summary>
        /// Serialized as a BisTagList element with one BisTagElement child per entry; readonly
        /// fixes the list reference after construction, but its contents stay mutable.
        /// </summary>
        [XmlArray("BisTagList"),  XmlArrayItem("BisTagElement")]
        public readonly List<BisTagElement> BISTagElementList = new List<BisTagElement>();

        public BisTagElementRepository(string bisTagElementDataFile)
        {
            this.BISTagElementList = LoadBisTagElements(bisTagElementDataFile);
            int len = BISTagElementList.Count;
            // Entries beyond the first 300 are dropped in file order; e.g. 320 loaded entries
            // leave indices 0 to 299.
            if (len > 300)               //limit the CockPit to 300 Tags available
                BISTagElementList.RemoveRange(300, len - 300);

        }

        /// <summary>
        /// Leaves the list empty; XmlSerializer requires a public parameterless constructor to
        /// create the object.
        /// </summary>
        public BisTagElementRepository()
        {
        }

        public event EventHandler<BisTagElementAddedEventArgs> BisTagElementAdded;

        public void AddBisTagElement(BisTagElement bistagelement_in)
        {
            if (bistagelement_in == null) throw new ArgumentNullException("bistag_in");

            // Contains uses BisTagElement's equality, so an element already present is neither
            // added again nor announced.
            if (!(this.BISTagElementList.Contains(bistagelement_in)))
            {
                this.BISTagElementList.Add(bistagelement_in);
                if (this.BisTagElementAdded != null)
                {
                    this.BisTagElementAdded(this, new BisTagElementAddedEventArgs(bistagelement_in));
                }
            }
        }

        public event EventHandler<BisTagElementAddedEventArgs> BisTagElementDeleted;

        /// <summary>
        /// Only raises BisTagElementDeleted with the element; the list itself is not changed by
        /// this method.
        /// </summary>
        public void DeleteBisTagElement(BisTagElement bistagelement_in)
        {
            if (bistagelement_in == null) throw new ArgumentNullException("bistag_in");

            if (this.BisTagElementDeleted != null)
            {
                this.BisTagElementDeleted(this, new BisTagElementAddedEventArgs(bistagelement_in));
            }
        }

        public event EventHandler<EventArgs> BisTagElementRefreshed;

        public void RefreshBisTagList()
        {
            if (this.BisTagElementRefreshed != null)
            {
                this.BisTagElementRefreshed(this, new EventArgs());
            }
        }

        public bool ContainsBisTagElement(BisTagElement bistagelement_in)
        {
            if (bistagelement_in == null) throw new ArgumentNullException("bistagelement_in");
            return this.BISTagElementList.Contains(bistagelement_in);
        }

        /// <summary>
        /// Returns the repository's own list, not a copy, so changes made by callers act on the
        /// repository directly.
        /// </summary>
        public List<BisTagElement> GetBisTagElements()
        {
            return this.BISTagElementList;
        }

        private static List<BisTagElement> LoadBisTagElements(string bistagelementDataFile)
        {
            using (Stream stream = GetResourceStream(bistagelementDataFile))

            using (XmlTextReader xmlRdr = new XmlTextReader(stream))
            {
                // With no XmlResolver, external resources referenced by the file are not fetched.
                xmlRdr.XmlResolver = null;
                // Expects a BisTag root whose BisTagElement children each carry the five
                // attributes; the explicit XAttribute casts to int and bool throw when an
                // attribute is missing, while the string casts give null.
                return (from bistagelement_Elem in XDocument.Load(xmlRdr).Element("BisTag").Elements("BisTagElement")
                        select BisTagElement.CreateBisTagElement((int)bistagelement_Elem.Attribute("bistagElementLength"), (string)bistagelement_Elem.Attribute("bistagElementName"),
                                                                   (bool)bistagelement_Elem.Attribute("isAvailable"), (int)bistagelement_Elem.Attribute("bistagElementAddress"),
                                                                    (string)bistagelement_Elem.Attribute("bistagElementFormat"))).
                                                                    ToList();
            }
        }

        private static Stream GetResourceStream(string resourceFile)
        {
            string baseResourceUri = AppDomain.CurrentDomain.BaseDirectory;

            // Resource uri for the requested data file

            var resourceUri = new Uri(resourceFile, UriKind.RelativeOrAbsolute);

            // The file name is resolved through WPF resource lookup; the returned stream is closed
            // by the using block in LoadBisTagElements.
            var sri = System.Windows.Application.GetResourceStream(resourceUri);
            if ((sri == null) || (sri.Stream == null)) throw new ApplicationException("Missing resource file: " + resourceFile);

            return sri.Stream;
        }
    }
}
