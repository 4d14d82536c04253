/*
 * Configuration model holding two base paths, five operation paths named after HTTP verbs and a
 * PRD flag. The enum lists the seven string property names in the same order, leaving out PRD.
 */
using System;

namespace Data.models.Environment
{
	public class ModelEnvironmentSelfReading {
		public string BASE_PATH_PRD { get; set; }
		public string BASE_PATH_UAT { get; set; }
		public string GET1_PATH { get; set; }
		public string GET2_PATH { get; set; }
		public string PUT1_PATH { get; set; }
		public string PUT2_PATH { get; set; }
		public string POST_PATH { get; set; }
		public bool PRD { get; set; }
		public ModelEnvironmentSelfReading() { }
	}

	public enum ObjetctModelEnvironmentSelfReading
	{
		BASE_PATH_PRD,
		BASE_PATH_UAT,
		GET1_PATH,
		GET2_PATH,
		PUT1_PATH,
		PUT2_PATH,
		POST_PATH,
	}
}
