/*
 * Case lookup body that carries only the case number, as text.
 */
namespace Data.models.Request.Case.Retrieve
{
    public class GetConsultaCasoBody
    {
        public string? NumeroCaso { get; set; }
    }
}
