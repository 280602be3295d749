public partial class TData : TDataBase {
    
    /// <summary>
    /// Parameterless constructor with an empty body, so every field starts at its default.
    /// </summary>
    public TData() {
            
    }


}
