/*
 * Checks DataScript's lookups once one host frame has run its Awake: the topic count, then the
 * name, search count and credit for an index, and the Spanish name once espanol is set.
 */
using UnityEngine;
using Xunit;

// The scripts keep static singletons, as Unity's scenes do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataScriptTests {

	[Fact]
	public void LookupsAfterAwakeGiveEachTopicItsOwnCountCreditAndSpanishName () {
		// Clears every object and PlayerPrefs, so no state is left over from an earlier test.
		Host.Reset();
		DataScript data=new GameObject("Data").AddComponent<DataScript>();
		Host.Frame();

		Assert.Equal(250, data.numElecciones);
		Assert.Equal("Teenage Pregnancy", data.BuscarNombre(109));
		Assert.Equal("110000", data.BuscarBusquedas(109));
		Assert.StartsWith("Teenage Pregnancy - ", data.BuscarLicencia(109));
		Assert.StartsWith("Franz Beckenbauer - ", data.BuscarLicencia(110));
		data.espanol=true;
		Assert.Equal("Embarazo Adolescente", data.BuscarNombre(109));
	}
}
