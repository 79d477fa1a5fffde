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

        private ProductList m_products = new ProductList();

        #region Types

        /// <summary>
        /// A point of a device: its region and object number, with the range its values may take.
        /// </summary>
        public sealed class DataPoint
        {
            public string Name { get; internal set; }
            public N2Region Region { get; internal set; }
            public byte ObjectNumber { get; internal set; }
            public float MinimumValue { get; internal set; }
            public float MaximumValue { get; internal set; }
        }

        /// <summary>
        /// A device of a product, answering at DefaultAddress unless the user gives another.
        /// </summary>
        public sealed class Device
        {
            private List<DataPoint> m_dataPoints = new List<DataPoint>();

            public string Name { get; internal set; }
            public byte DefaultAddress { get; internal set; }

            public List<DataPoint> DataPoints
            {
                get { return m_dataPoints; }
            }
        }

        public sealed class Product
        {
            private List<Device> m_devices = new List<Device>();

            public string Name { get; internal set; }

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
                    foreach (Product product in m_list)
                    {
                        if (product.Name == name)
                            return product;
                    }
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
            document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName));

            m_products.Clear();
            foreach (XmlElement productNode in document.DocumentElement.SelectNodes("product"))
            {
                Product product = new Product { Name = productNode.GetAttribute("name") };
                foreach (XmlElement deviceNode in productNode.SelectNodes("device"))
                {
                    Device device = new Device
                    {
                        Name = deviceNode.GetAttribute("name"),
                        DefaultAddress = byte.Parse(deviceNode.GetAttribute("defaultAddress"), CultureInfo.InvariantCulture)
                    };
                    foreach (XmlElement pointNode in deviceNode.SelectNodes("dataPoint"))
                    {
                        device.DataPoints.Add(new DataPoint
                        {
                            Name = pointNode.GetAttribute("name"),
                            Region = (N2Region)Enum.Parse(typeof(N2Region), pointNode.GetAttribute("region")),
                            ObjectNumber = byte.Parse(pointNode.GetAttribute("objectNumber"), CultureInfo.InvariantCulture),
                            MinimumValue = float.Parse(pointNode.GetAttribute("minimumValue"), CultureInfo.InvariantCulture),
                            MaximumValue = float.Parse(pointNode.GetAttribute("maximumValue"), CultureInfo.InvariantCulture)
                        });
                    }
                    product.Devices.Add(device);
                }
                m_products.Add(product);
            }
        }
    }
}
