/*
 * Loads a three-level list of products, their devices and each device's data points from an XML
 * file in the program's folder, and exposes it through Products. Load clears the product list and
 * rebuilds it in document order: each product element gives a Product, each device element inside
 * it a Device with a parsed default address, and each dataPoint element a DataPoint with a parsed
 * region, object number and value range. Product and Device hand out their lists directly, so Load
 * fills them after construction. The ProductList can be changed only inside the assembly, and
 * lookups by name go through its indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

using LORRIRIA.N2;

namespace N2.Tester
{
    /// <summary>
    /// The products the tester knows, each with its devices and their data points. They are loaded
    /// from N2.Tester.Configuration.xml beside the program (bin/).
    /// </summary>
    internal sealed class Configuration
    {
        /// <summary>
        /// Name of the data file, looked for in the program's folder.
        /// </summary>
        public const string FileName = "N2.Tester.Configuration.xml";

        /// <summary>
        /// One instance lives as long as the object; Load clears and refills it, so a reference
        /// taken from Products sees the reloaded data.
        /// </summary>
        private ProductList m_products = new ProductList();

        #region Types

        /// <summary>
        /// A point of a device: its region and object number, with the range its values may take.
        /// </summary>
        public sealed class DataPoint
        {
            private string m_name;
            private N2Region m_region;
            private byte m_objectNumber;
            private float m_minimumValue;
            private float m_maximumValue;

            public DataPoint(string name, N2Region region, byte objectNumber, float minimumValue, float maximumValue)
            {
                m_name = name;
                m_region = region;
                m_objectNumber = objectNumber;
                m_minimumValue = minimumValue;
                m_maximumValue = maximumValue;
            }

            public string Name
            {
                get { return m_name; }
            }

            public N2Region Region
            {
                get { return m_region; }
            }

            public byte ObjectNumber
            {
                get { return m_objectNumber; }
            }

            public float MinimumValue
            {
                get { return m_minimumValue; }
            }

            public float MaximumValue
            {
                get { return m_maximumValue; }
            }
        }

        /// <summary>
        /// A device of a product, answering at DefaultAddress unless the user gives another.
        /// </summary>
        public sealed class Device
        {
            private string m_name;
            private byte m_defaultAddress;
            /// <summary>
            /// The list is created with the device and returned as is by DataPoints, so callers
            /// such as Load add points to it directly.
            /// </summary>
            private List<DataPoint> m_dataPoints = new List<DataPoint>();

            public Device(string name, byte defaultAddress)
            {
                m_name = name;
                m_defaultAddress = defaultAddress;
            }

            public string Name
            {
                get { return m_name; }
            }

            public byte DefaultAddress
            {
                get { return m_defaultAddress; }
            }

            public List<DataPoint> DataPoints
            {
                get { return m_dataPoints; }
            }
        }

        public sealed class Product
        {
            private string m_name;
            /// <summary>
            /// Filled by Load in file order after the product is constructed.
            /// </summary>
            private List<Device> m_devices = new List<Device>();

            public Product(string name)
            {
                m_name = name;
            }

            public string Name
            {
                get { return m_name; }
            }

            public List<Device> Devices
            {
                get { return m_devices; }
            }
        }

        /// <summary>
        /// Products in file order, also found by name.
        /// </summary>
        public sealed class ProductList : IEnumerable<Product>
        {
            private List<Product> m_list = new List<Product>();

            internal void Add(Product product)
            {
                m_list.Add(product);
            }

            internal void Clear()
            {
                m_list.Clear();
            }

            /// <summary>
            /// The product with the given name; throws KeyNotFoundException if there is none.
            /// </summary>
            public Product this[string name]
            {
                get
                {
                    // A linear search with ordinal string comparison; with duplicate names the
                    // first in file order wins, e.g. products "A", "B", "A" make this["A"] return
                    // the first one.
                    foreach (Product product in m_list)
                    {
                        if (product.Name == name)
                            return product;
                    }
                    // The name that was not found becomes the exception message.
                    throw new KeyNotFoundException(name);
                }
            }

            public IEnumerator<Product> GetEnumerator()
            {
                return m_list.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return m_list.GetEnumerator();
            }
        }

        #endregion

        public ProductList Products
        {
            get { return m_products; }
        }

        /// <summary>
        /// Loads the products from the data file in the program's folder.
        /// </summary>
        public void Load()
        {
            XmlDocument document = new XmlDocument();
            // document.Load throws before Clear runs when the file is missing or not well-formed
            // XML, so the products loaded earlier stay in place.
            document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName));

            m_products.Clear();
            // A relative XPath name matches only direct children of the root, so product elements
            // nested deeper are not read.
            foreach (XmlElement productNode in document.DocumentElement.SelectNodes("product"))
            {
                Product product = new Product(productNode.GetAttribute("name"));
                foreach (XmlElement deviceNode in productNode.SelectNodes("device"))
                {
                    // byte.Parse accepts 0 to 255; a missing attribute yields an empty string and
                    // a FormatException, a value such as 300 an OverflowException, and Load stops
                    // with the products added so far kept.
                    Device device = new Device(
                        deviceNode.GetAttribute("name"),
                        byte.Parse(deviceNode.GetAttribute("defaultAddress"), CultureInfo.InvariantCulture));
                    foreach (XmlElement pointNode in deviceNode.SelectNodes("dataPoint"))
                    {
                        // Enum.Parse here is case-sensitive, so the region text must match an
                        // N2Region member name exactly; the invariant culture makes "12.5" read
                        // with a dot as the decimal separator in any locale.
                        device.DataPoints.Add(new DataPoint(
                            pointNode.GetAttribute("name"),
                            (N2Region)Enum.Parse(typeof(N2Region), pointNode.GetAttribute("region")),
                            byte.Parse(pointNode.GetAttribute("objectNumber"), CultureInfo.InvariantCulture),
                            float.Parse(pointNode.GetAttribute("minimumValue"), CultureInfo.InvariantCulture),
                            float.Parse(pointNode.GetAttribute("maximumValue"), CultureInfo.InvariantCulture)));
                    }
                    // The device is added only after all its points are read, so a point that
                    // fails to parse leaves its whole device out.
                    product.Devices.Add(device);
                }
                // Likewise the product joins the list only once all its devices are read.
                m_products.Add(product);
            }
        }
    }
}
