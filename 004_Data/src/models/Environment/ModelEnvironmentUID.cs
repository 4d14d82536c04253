/*
 * Configuration model holding one base path, fourteen endpoint paths, a source channel string and
 * a PRD flag. Unlike the other environment models, it has a single BASE_PATH rather than a PRD and
 * UAT pair.
 */
using System;

namespace Data.models.Environment
{
	public class ModelEnvironmentUID {
		public string BASE_PATH { get; set; }
		public string CREATE_PATH { get; set; }
		public string RETRIEVE_PATH { get; set; }
		public string RETRIEVE_ENELID_PATH { get; set; }
		public string UPDATE_PATH { get; set; }
		public string UPDATE_PASSWORD_PATH { get; set; }
		public string UPDATE_USERNAME_PATH { get; set; }
		public string DELETE_PATH { get; set; }
		public string REQUEST_PATH { get; set; }
		public string VERIFY_PATH { get; set; }
		public string AUTOLOGIN_PATH { get; set; }
		public string NOTIFY_PATH { get; set; }
		public string ASSOCIATE_PATH { get; set; }
		public string LOGIN_PATH { get; set; }
		public bool PRD { get; set; }
		public string SOURCE_CHANNEL { get; set; }
		public string CHECK_ACCOUNT_PATH { get; set; }
		public ModelEnvironmentUID() { }
	}

	/// <summary>
	/// Names BASE_PATH and every endpoint path in declaration order, with CHECK_ACCOUNT_PATH last.
	/// PRD and SOURCE_CHANNEL have no member here, so code that works through these names never
	/// reaches those two properties.
	/// </summary>
	public enum ObjetctModelEnvironmentUID {
		BASE_PATH,
		CREATE_PATH,
		RETRIEVE_PATH,
		RETRIEVE_ENELID_PATH,
		UPDATE_PATH,
		UPDATE_PASSWORD_PATH,
		UPDATE_USERNAME_PATH,
		DELETE_PATH,
		REQUEST_PATH,
		VERIFY_PATH,
		AUTOLOGIN_PATH,
		NOTIFY_PATH,
		ASSOCIATE_PATH,
		LOGIN_PATH,
		CHECK_ACCOUNT_PATH
	}
}
