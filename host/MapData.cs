// The countries and cities of the Map prefab: real names, placed where they lie on a map of Europe
// (x = (longitude - 15) * 31, y = (latitude - 52.5) * 52, in world units).
internal static class MapData
{
	/// <summary>
	/// Each entry pairs a lowercase country key, written without spaces as in "unitedkingdom", with
	/// one to three cities, and each city carries its name, its x and y in world units, and the
	/// text shown for it. Countries are listed west to east by their first city's x, which never
	/// decreases down the list, though Valletta and Ljubljana share -15. Reykjavik shows the
	/// mapping: its longitude of about -21.94 gives (-21.94 - 15) * 31 = -1145, and its latitude of
	/// about 64.15 gives (64.15 - 52.5) * 52 = 606, rounded to whole units.
	/// </summary>
	public static readonly (string country, (string name, float x, float y, string description)[] cities)[] Countries =
	{
		("iceland", new[] {
			("Reykjavik", -1145f, 606f, "Reykjavik, the capital of Iceland, is the northernmost capital in Europe. Contacts meet in the steam of its geothermal pools.")
		}),
		("portugal", new[] {
			("Lisbon", -748f, -717f, "Lisbon, the capital of Portugal, spreads over seven hills above the Tagus. Its old trams make a good place to lose a tail."),
			("Porto", -732f, -590f, "Porto is a river port famous for its wine cellars. Deals are struck quietly in the lodges along the Douro.")
		}),
		("ireland", new[] {
			("Dublin", -659f, 44f, "Dublin, the capital of Ireland, sits on the River Liffey. Its crowded pubs are full of loose talk worth hearing."),
			("Cork", -728f, -31f, "Cork is a busy harbour city in the south. Ships leave here for every corner of the Atlantic.")
		}),
		("spain", new[] {
			("Madrid", -580f, -628f, "Madrid, the capital of Spain, lies at the heart of the country. Its late nights give an agent plenty of cover."),
			("Barcelona", -398f, -578f, "Barcelona is a lively port on the Mediterranean. Its narrow Gothic lanes are ideal for a quiet handover."),
			("Seville", -650f, -786f, "Seville is the hot southern city of flamenco and orange trees. An old contact runs a cafe near the cathedral.")
		}),
		("unitedkingdom", new[] {
			("London", -469f, -51f, "London, the capital of the United Kingdom, stands on the Thames. Its secret services watch every visitor closely."),
			("Edinburgh", -564f, 179f, "Edinburgh is the capital of Scotland, built below a castle on a rock. Its dark closes hide many secrets."),
			("Manchester", -534f, 51f, "Manchester is a big industrial city in the north of England. Its railway stations are good for a fast exit.")
		}),
		("france", new[] {
			("Paris", -392f, -189f, "Paris, the capital of France, is the city of light on the Seine. Informants gather in the cafes of the Left Bank."),
			("Marseille", -299f, -478f, "Marseille is the great port of southern France. Smugglers and sailors share its old harbour."),
			("Lyon", -315f, -350f, "Lyon is a city of silk and fine food where two rivers meet. Its hidden passages let an agent cross town unseen.")
		}),
		("belgium", new[] {
			("Brussels", -330f, -86f, "Brussels, the capital of Belgium, hosts many European institutions. Diplomats here trade secrets over chocolate.")
		}),
		("netherlands", new[] {
			("Amsterdam", -313f, -7f, "Amsterdam, the capital of the Netherlands, is a city of canals. A boat is the quietest way to move around.")
		}),
		("luxembourg", new[] {
			("Luxembourg", -275f, -150f, "Luxembourg, the capital of the small Grand Duchy, is a banking centre. Many secret accounts are kept in its vaults.")
		}),
		("switzerland", new[] {
			("Bern", -234f, -289f, "Bern, the capital of Switzerland, is a calm old town on the Aare. Neutral ground for quiet negotiations.")
		}),
		("norway", new[] {
			("Oslo", -132f, 385f, "Oslo, the capital of Norway, lies at the end of a long fjord. Its harbour is watched day and night.")
		}),
		("italy", new[] {
			("Rome", -77f, -551f, "Rome, the capital of Italy, is the eternal city of ruins and churches. Its crowds of tourists hide a watcher well.")
		}),
		("denmark", new[] {
			("Copenhagen", -75f, 165f, "Copenhagen, the capital of Denmark, guards the entrance to the Baltic. Ships and secrets pass its harbour.")
		}),
		("germany", new[] {
			("Berlin", -50f, 1f, "Berlin, the capital of Germany, was once divided by a wall. Old spy networks still linger in its streets.")
		}),
		("czechrepublic", new[] {
			("Prague", -17f, -126f, "Prague, the capital of the Czech Republic, is a city of spires and bridges. Its foggy nights suit covert work.")
		}),
		("malta", new[] {
			("Valletta", -15f, -863f, "Valletta, the capital of Malta, is a fortress city in the middle of the Mediterranean. Every ship stops here.")
		}),
		("slovenia", new[] {
			("Ljubljana", -15f, -335f, "Ljubljana, the capital of Slovenia, is a small green city with a castle on a hill. A calm place for a handover.")
		}),
		("croatia", new[] {
			("Zagreb", 30f, -348f, "Zagreb, the capital of Croatia, has a lively upper and lower town. Its market is a good place to meet.")
		}),
		("austria", new[] {
			("Vienna", 42f, -223f, "Vienna, the capital of Austria, has long been a crossroads of spies. Its grand cafes hear many secrets.")
		}),
		("slovakia", new[] {
			("Bratislava", 65f, -226f, "Bratislava, the capital of Slovakia, lies on the Danube close to two borders. A quick crossing is always possible.")
		}),
		("sweden", new[] {
			("Stockholm", 95f, 355f, "Stockholm, the capital of Sweden, is built on fourteen islands. Its waterways offer many ways out.")
		}),
		("bosnia", new[] {
			("Sarajevo", 106f, -449f, "Sarajevo, the capital of Bosnia, lies in a valley ringed by mountains. East and west meet in its old bazaar.")
		}),
		("hungary", new[] {
			("Budapest", 125f, -260f, "Budapest, the capital of Hungary, is split by the Danube into Buda and Pest. Its thermal baths are a classic meeting spot.")
		}),
		("montenegro", new[] {
			("Podgorica", 132f, -523f, "Podgorica, the capital of Montenegro, is a small modern city. Contacts from the coast come here to talk.")
		}),
		("albania", new[] {
			("Tirana", 149f, -581f, "Tirana, the capital of Albania, is known for its brightly painted buildings. Old bunkers still dot the hills around it.")
		}),
		("serbia", new[] {
			("Belgrade", 169f, -401f, "Belgrade, the capital of Serbia, stands where the Sava meets the Danube. Its fortress has seen many wars.")
		}),
		("poland", new[] {
			("Warsaw", 186f, -14f, "Warsaw, the capital of Poland, was rebuilt after the war. Its old town hides more than it shows.")
		}),
		("macedonia", new[] {
			("Skopje", 199f, -546f, "Skopje, the capital of North Macedonia, is full of statues and an old bazaar. A crossroads of the Balkans.")
		}),
		("bulgaria", new[] {
			("Sofia", 258f, -510f, "Sofia, the capital of Bulgaria, lies at the foot of Mount Vitosha. Its old secret police archives still attract interest.")
		}),
		("greece", new[] {
			("Athens", 271f, -755f, "Athens, the capital of Greece, lies below the Acropolis. Its port of Piraeus links it to every island.")
		}),
		("latvia", new[] {
			("Riga", 282f, 231f, "Riga, the capital of Latvia, is famous for its art nouveau buildings. Its port faces the Baltic.")
		}),
		("estonia", new[] {
			("Tallinn", 302f, 361f, "Tallinn, the capital of Estonia, has a walled medieval old town. It is also a centre of cyber security.")
		}),
		("finland", new[] {
			("Helsinki", 308f, 399f, "Helsinki, the capital of Finland, faces the sea and Russia beyond. Ferries leave daily for Tallinn and Stockholm.")
		}),
		("lithuania", new[] {
			("Vilnius", 319f, 114f, "Vilnius, the capital of Lithuania, has one of the largest baroque old towns in Europe. Its winding lanes suit a careful agent.")
		}),
		("romania", new[] {
			("Bucharest", 344f, -420f, "Bucharest, the capital of Romania, has a huge palace built by a dictator. Its wide boulevards are watched closely.")
		}),
		("belarus", new[] {
			("Minsk", 390f, 73f, "Minsk, the capital of Belarus, is a city of broad Soviet avenues. Foreign visitors are followed everywhere.")
		}),
		("moldova", new[] {
			("Chisinau", 430f, -285f, "Chisinau, the capital of Moldova, is a green city of parks. Its huge wine cellars lie deep underground.")
		}),
		("ukraine", new[] {
			("Kyiv", 481f, -107f, "Kyiv, the capital of Ukraine, stands on the hills above the Dnieper. Its golden domes shine over the city.")
		}),
		("turkey", new[] {
			("Ankara", 554f, -654f, "Ankara, the capital of Turkey, lies on the high Anatolian plateau. Government agencies fill its modern districts.")
		}),
		("cyprus", new[] {
			("Nicosia", 569f, -901f, "Nicosia, the capital of Cyprus, is the last divided capital in Europe. A green line runs through its heart.")
		}),
		("russia", new[] {
			("Moscow", 701f, 170f, "Moscow, the capital of Russia, is ruled from the Kremlin. Every foreigner here is under watch.")
		})
	};
}
