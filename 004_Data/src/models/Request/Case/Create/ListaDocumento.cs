/*
 * One document attachment, holding its type and the attached file as text.
 */
namespace Data.models.Request.Case.Create
{
    public class ListaDocumento
    {
        public string? Tipo { get; set; }
        public string? ArchivoAdjunto { get; set; }
    }
}
