using Realms;

namespace Data.models.Response
{
    /// <summary>
    /// Cabecera de las respuestas de la consola, guardada junto a los datos del suministro.
    /// </summary>
    public class Header : RealmObject
    {
        public string SistemaOrigen { get; set; }
        public string Funcionalidad { get; set; }
        public string FechaHora { get; set; }
        public string CodSistema { get; set; }
        public string IdPeticion { get; set; }
    }
}
