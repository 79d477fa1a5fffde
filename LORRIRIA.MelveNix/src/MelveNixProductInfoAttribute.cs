/*
 * Holds a product's ID string, family, company and URL as an attribute, with read-only properties
 * that return exactly what the constructor stored.
 */
using System;

namespace LORRIRIA.MelveNix
{
	public class MelveNixProductInfoAttribute: Attribute
  {
    private             string                      m_productID;
    private             MelveNixProductFamily        m_family;
    private             MelveNixCompany              m_company;
    private             string                      m_url;

         public                              MelveNixProductInfoAttribute  (
                                                                      string                productID,
                                                                      MelveNixProductFamily        family,
                                                                      MelveNixCompany              company,
                                                                      string                url)
    {
      // A null product ID is stored as an empty string, so ProductID never returns null; the
      // family and company values are kept as given, unchecked.
      m_productID                 = productID == null ? string.Empty : productID;
      m_family                    = family;
      m_company                   = company;
      // URL gets the same null-to-empty treatment, so callers can use it without a null check.
      m_url                       = url == null ? string.Empty : url;
    }

    public              MelveNixCompany              Company                       {get {return m_company;}}
    public              MelveNixProductFamily               Family                        {get {return m_family;}}
    public              string                      ProductID                     {get {return m_productID;}}
    public              string                      URL                           {get {return m_url;}}
  }
}
