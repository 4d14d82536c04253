/*
 * Configuration model holding two base paths, one path for each of create, retrieve, update and
 * delete, and a PRD flag; the enum names each string property, leaving out PRD.
 */
using System;

namespace Data.models.Environment
{
	public class ModelEnvironment {
		public string BASE_PATH_PRD { get; set; }
		public string BASE_PATH_UAT { get; set; }
		public string UPDATE_PATH { get; set; }
		public string CREATE_PATH { get; set; }
		public string RETRIEVE_PATH { get; set; }
		public string DELETE_PATH { get; set; }
		public bool PRD { get; set; }
		public ModelEnvironment() { }
	}

	public enum ObjetctModelEnvironment
	{
		BASE_PATH_PRD,
		BASE_PATH_UAT,
		UPDATE_PATH,
		CREATE_PATH,
		RETRIEVE_PATH,
		DELETE_PATH,

	}
}
