namespace Data.models.Request.Address.Retrieve
{
    /// <summary>
    /// Coordenadas de la dirección buscada.
    /// </summary>
    public class FindDireccionByXYBody
    {
        public string X { get; set; }
        public string Y { get; set; }
    }
}
