namespace PROJETO
{
    ///<summary>
    /// Estado da página: navegação, inclusão ou edição de um registro
    ///</summary>
    public enum FormStateEnum
    {
        Browse,
        Insert,
        Edit
    }
}
