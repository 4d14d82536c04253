namespace Data.models.Request.Address.Retrieve
{
    /// <summary>
    /// Texto libre de la dirección buscada.
    /// </summary>
    public class FindFreeStringBody
    {
        public string Direccion { get; set; }
    }
}
