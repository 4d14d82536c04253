/*
 * Converts two kinds of address lookup results, one found by coordinates and one found by text,
 * into the same DireccionXY request model. Both mappings pull X and Y out of the result's Locacion
 * string with getLocationXY, and set any field their source lacks to an empty string.
 */
using Data.models.Request.Case.Create;
using Data.models.Response.Address;
using System;
using DireccionXY = Data.models.Request.Case.Create.DireccionXY;

namespace Common.mappers
{
    public class AddressMapper
    {
        private static AddressMapper instance;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static AddressMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AddressMapper();
                }
                return instance;
            }
        }

        public DireccionXY addressByXYToAddressXY(Resultado addresByXY)
        {
            // Every value comes from the nested Direccion_XY object. Lot, Esquina and Bloque have
            // no source, so they are set empty. Locacion is split on commas, with the second part
            // taken as X and the first as Y, so "10,20" gives LocalidadX "20" and LocalidadY "10".
            return new DireccionXY { 
                Direccion = addresByXY.Direccion_XY.Descripcion,
                IdDireccion = addresByXY.Direccion_XY.Id,
                NumeroCalle = addresByXY.Direccion_XY.NumeroMunicipal,
                Calle = addresByXY.Direccion_XY.Calle,
                IdCalle = addresByXY.Direccion_XY.IdNombreCalle,
                Municipio = addresByXY.Direccion_XY.Comuna,
                IdMunicipio = addresByXY.Direccion_XY.IdDivGeo,
                IdCiudad = addresByXY.Direccion_XY.IdPais,
                LocalidadX = getLocationXY(addresByXY.Direccion_XY.Locacion, 1),
                LocalidadY = getLocationXY(addresByXY.Direccion_XY.Locacion, 0),
                IdNivel = addresByXY.Direccion_XY.IdNivel,
                Provincia = addresByXY.Direccion_XY.Provincia,
                Region = addresByXY.Direccion_XY.Region,
                Lot = "",
                Esquina = "",
                Bloque = ""
            };
        }

        public DireccionXY addressByTextToAddressXY(ResultadoString addresByText)
        {
            // The text result has no description, street id or municipality id, so those fields
            // stay empty. Pais fills IdCiudad.
            return new DireccionXY
            {
                Direccion = "",
                IdDireccion = addresByText.Id,
                NumeroCalle = addresByText.Numero,
                Calle = addresByText.Calle,
                IdCalle = "",
                Municipio = addresByText.Comuna,
                IdMunicipio = "",
                IdCiudad = addresByText.Pais,
                LocalidadX = getLocationXY(addresByText.Locacion, 1),
                LocalidadY = getLocationXY(addresByText.Locacion, 0),
                IdNivel = addresByText.IdNivel,
                Provincia = addresByText.Provincia,
                Region = addresByText.Region,
                Lot = "",
                Esquina = "",
                Bloque = ""
            };
        }

        /// <summary>
        /// Splits on commas without trimming spaces and returns the part at the zero-based
        /// position. A value with fewer parts throws IndexOutOfRangeException, so both mappers need
        /// at least one comma in Locacion.
        /// </summary>
        public string getLocationXY(string value,int position)
        {
            return value.Split(",")[position];
        }
    }
}
