namespace PROJETO.DataProviders
{
    ///<summary>
    /// Posição do registro mostrado: o da página corrente (PageNumber)
    ///</summary>
    public enum FormPositioningEnum
    {
        SamePage
    }
}
