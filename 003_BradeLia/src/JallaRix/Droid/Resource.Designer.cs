#pragma warning disable 1591

namespace JallaRix.Droid {
	
	
	/// <summary>
	///  Fornece acesso às propriedades gerenciadas dos recursos gerados automaticamente em tempo de execução pela transformação dos aplicativos
	///  Android.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource {
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
	}
}
#pragma warning restore 1591
