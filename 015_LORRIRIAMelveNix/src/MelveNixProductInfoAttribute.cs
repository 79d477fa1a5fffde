using System;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// MelveNixProductInfoAttribute provides device profile attribute information.
    /// </summary>
    public class MelveNixProductInfoAttribute : Attribute
    {
        #region Private Members

        private string m_productID;

        private MelveNixProductFamily m_family;

        /// <summary>
        /// Stored as given; the constructor does not validate the family or company values.
        /// </summary>
        private MelveNixCompany m_company;

        private string m_url;

        #endregion

        #region Public Methods, Attributes and Properties

        /// <summary>
        /// Constructor of MelveNixProductInfoAttribute
        /// </summary>
        /// <param name="productID">product</param>
        /// <param name="family">family</param>
        /// <param name="company">company</param>
        /// <param name="url">url</param>
        public MelveNixProductInfoAttribute(string productID, MelveNixProductFamily family, MelveNixCompany company,
                                           string url)
        {
            // Null arguments are stored as empty strings so ProductID and URL never return null.
            m_productID = (null == productID) ? string.Empty : productID;
            m_family = family;
            m_company = company;
            m_url = (null == url) ? string.Empty : url;
        }

        /// <summary>
        /// Gets the company.
        /// </summary>
        public MelveNixCompany Company
        {
            get { return m_company; }
        }

        /// <summary>
        /// Gets the family.
        /// </summary>
        public MelveNixProductFamily Family
        {
            get { return m_family; }
        }


        /// <summary>
        /// Gets the product.
        /// </summary>
        public string ProductID
        {
            get { return m_productID; }
        }

        /// <summary>
        /// Gets the URL.
        /// </summary>
        public string URL
        {
            get { return m_url; }
        }

        #endregion
    }
}
