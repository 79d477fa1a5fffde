using System.Collections.Generic;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
  /// <summary>This class maintains collections of forms that support the IMelveNixForm interface.  The
  /// forms in each collection are related to each other by their product ID(s).  In addition, each form
  /// can be identified uniquely within its collection by an integer.</summary>
  public class MelveNixFormContainer : IMelveNixFormContainer
  {
    /// <summary>This class is used to maintain a collection of MelveNixForms organized by MelveNixProductIDs.</summary>
    private  class  ProductList: SortedList <MelveNixProductID, FormList>
    {
      /// <summary>Creates a new empty instance of this class.</summary>
      public                              ProductList       ()
                                            : base (10)
      {
      }
    }
    /// <summary>This class is used to maintain a collection of MelveNixForms organized by form IDs.</summary>
    private  class  FormList: SortedList <int, IMelveNixForm>
    {
      /// <summary>Creates a new empty instance of this class.</summary>
      public                              FormList          ()
                                            : base (32)
      {
      }
    }

    /// <summary>
    /// Products map to their own form lists keyed by form ID, so a form is unique only within its
    /// product; two products may each hold a form with the same ID.
    /// </summary>
    private               ProductList                   m_products    = new ProductList ();

    /// <summary>Creates a new empty instance of this class.</summary>
         public                                  MelveNixFormContainer      ()
    {
    }

    /// <summary>
    /// Closes every Form in the list, then empties it. Entries that are not Forms are dropped
    /// without being closed. OnFormRemoved is not raised for any of them.
    /// </summary>
    private               void                          ClearFormList             (FormList list)
    {
      // if the specified list is null then just return
      if  (list == null)                                                      return;

      // iterate through the forms in the specified list and close each form
      Form                                        f;
      // Close runs while the list is being enumerated, so a form's close handler must not remove
      // itself from this list; changing a SortedList during a foreach throws.
      foreach  (IMelveNixForm i in list.Values)
      {
        // if the current form is not a Form then just skip it
        f = i as Form;
        // An IMelveNixForm that is not a Windows Forms Form has nothing to close, but it is still
        // removed by the Clear that follows.
        if  (f == null)                                                       continue;
        f.Close ();
      }

      // now clear the specified list
      list.Clear ();
    }

    /// <summary>This method is called immediately after a form is added to this container.</summary>
    /// <param name="iform">A reference to the form that has been added.</param>
    protected    virtual  void                          OnFormAdded               (IMelveNixForm iform)
    {
    }
    /// <summary>This method is called immediately after a form is removed from this container.</summary>
    /// <param name="iform">A reference to the form that has been removed.</param>
    protected    virtual  void                          OnFormRemoved             (IMelveNixForm iform)
    {
    }
    /// <summary>This method is called after a form is found, allowing subclasses to exchange that form
    /// for another.</summary>
    /// <param name="iform">A reference to the 'iform' variable defined and initialized in the FindForm method.
    /// This allows subclasses to replace the found form with another by assigning a value to 'iform'.</param>
    protected    virtual  void                          OnFormFound               (ref IMelveNixForm iform)
    {
    }

    /// <summary>This method can be used to add a form to this container.  If the form has already been
    /// added, or another form has been added for the same product, will be replaced by the specified
    /// form.</summary>
    /// <param name="iform">A reference to the form to be added to this container.</param>
    public                void                          AddForm                   (IMelveNixForm iform)
    {
      // if the specified form isn't valid then just return
      if  (iform == null)                                                     return;

      // locate the appropriate form list for the specified form
      MelveNixProductID                            productID     = iform.GetProductID ();
      // The product ID and form ID are read once here, so a form whose IDs change after it is
      // added stays filed under the old key.
      int                                         formID        = iform.GetFormID ();
      // A product's list is created on first use and is never removed, even once it is empty.
      if  (!m_products.ContainsKey (productID))                               m_products.Add (productID, new FormList ());
      FormList                                    list          = m_products[productID];

      // if a form for this product is already in the forms list then remove it
      if  (list.ContainsKey (formID))
      {
        // if the forms are different then remove the form
        if  (list[formID] != iform)                                           RemoveForm (productID, formID);
      }

      // if the form is not in the list then add it
      if  (!list.ContainsKey (formID))
      {
        // Adding the same instance again does nothing, so OnFormAdded fires only once per stored
        // form. A different form with the same IDs was already removed above, so the Add cannot
        // throw on a duplicate key.
        list.Add (formID, iform);
        // The hook runs after the form is stored, so a subclass can already find it from here.
        OnFormAdded (iform);
      }
    }

    /// <summary>This method can be used to remove the form for the specified product ID and form ID from
    /// this container.  If no such form exists then nothing happens.</summary>
    /// <param name="productID">The product ID of the form being removed.</param>
    /// <param name="formID">The form ID of the form being removed.</param>
    public                void                          RemoveForm                (MelveNixProductID  productID,
                                                                                   int               formID)
    {
      // locate the form for the specified product ID or return if none exists
      if  (!m_products.ContainsKey (productID))                               return;
      // The product's list stays in the map even when this call removes its last form.
      FormList                                    list          = m_products[productID];

      // locate the form for the specified form ID or return if none exists
      if  (!list.ContainsKey (formID))                                        return;
      // The form is taken before removal so that OnFormRemoved receives it. The form is not closed
      // here; closing is left to the caller or the hook.
      IMelveNixForm                                iform         = list[formID];

      // remove the form from the list
      list.Remove (formID);

      // perform any post-remove operations on the form
      OnFormRemoved (iform);
    }

    /// <summary>This method can be used to locate the form for the specified product ID in this container.
    /// If no form can be found associated with the specified product ID then null will be returned.</summary>
    /// <param name="productID">The product ID of the form being located.</param>
    /// <param name="formID">The form ID of the form being located.</param>
    public                IMelveNixForm                  FindForm                  (MelveNixProductID  productID,
                                                                                   int               formID)
    {
      // Stays null when either the product or the form ID is unknown.
      IMelveNixForm                                iform         = null;
      if  (m_products.ContainsKey (productID))
      {
        // Looking a product up never adds it, unlike AddForm.
        FormList                                  list          = m_products[productID];
        // locate the form with the specified form ID in the list
        if  (list.ContainsKey (formID))                                       iform = list[formID];
      }

      // perform any last chance operations on the form that can customize what it returned from this method
      if  (iform != null)                                                     OnFormFound (ref iform);

      // return the form that was located or null if none were found
      return iform;
    }

    /// <summary>This method only clears the forms currently in this container.  It makes no attempt to
    /// clear any entities referenced by the form fields.</summary>
    public                void                          Clear                     ()
    {
      // iterate through each product in the products dictionary, find all of the forms in the list
      // for that product and clear those one at a time
      foreach  (FormList list in m_products.Values)
      {
        // Each list is emptied inside a loop over the map's values. This is safe only because
        // ClearFormList changes the lists and never the product map itself.
        ClearFormList (list);
      }

      // now clear out the products list
      m_products.Clear ();
    }
    /// <summary>This method only clears the forms currently in this container.  It makes no attempt to
    /// clear any entities referenced by the form fields.</summary>
    public                void                          Clear                     (MelveNixProductID  productID)
    {
      // if the specified product is not in the forms dictionary then just return
      if  (!m_products.ContainsKey (productID))                               return;

      // clear all the forms for the specified product
      ClearFormList (m_products[productID]);
    }

    /// <summary>
    /// The interface members below only forward to the public methods, so a subclass's hook
    /// overrides still run.
    /// </summary>
    void IMelveNixFormContainer.AddForm (IMelveNixForm iform)
    {
      this.AddForm (iform);
    }

    void IMelveNixFormContainer.RemoveForm (MelveNixProductID productID, int formID)
    {
      this.RemoveForm (productID, formID);
    }

    IMelveNixForm IMelveNixFormContainer.FindForm (MelveNixProductID productID, int formID)
    {
      return this.FindForm (productID, formID);
    }

    void IMelveNixFormContainer.Clear ()
    {
      this.Clear ();
    }

    void IMelveNixFormContainer.Clear (MelveNixProductID productID)
    {
      this.Clear (productID);
    }
  }
}
