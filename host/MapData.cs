// The countries and cities of the Map prefab: real names, placed where they lie on a map of Europe
// (x = (longitude - 15) * 31, y = (latitude - 52.5) * 52, in world units).
internal static class MapData
{
	public static readonly (string country, (string name, float x, float y, string description)[] cities)[] Countries =
	{
		("iceland", new[] {
			("Reykjavik", -775f, 606f, "Reykjavik, the capital of Iceland, is the northernmost capital in Europe. Contacts meet in the steam of its geothermal pools.")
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
			("Brussels", -330f, -86f, "Brussels, the capital of Belgium, hosts many European institutions. Diplomats here trade secrets over chocolate."),
			("Antwerp", -329f, -67f, "Antwerp is the diamond capital of the world. Its busy port moves more than just stones.")
		}),
		("netherlands", new[] {
			("Amsterdam", -313f, -7f, "Amsterdam, the capital of the Netherlands, is a city of canals. A boat is the quietest way to move around."),
			("Rotterdam", -326f, -30f, "Rotterdam has the largest port in Europe. Containers from all over the world pass through its docks.")
		}),
		("luxembourg", new[] {
			("Luxembourg", -275f, -150f, "Luxembourg, the capital of the small Grand Duchy, is a banking centre. Many secret accounts are kept in its vaults.")
		}),
		("switzerland", new[] {
			("Bern", -234f, -289f, "Bern, the capital of Switzerland, is a calm old town on the Aare. Neutral ground for quiet negotiations."),
			("Zurich", -200f, -266f, "Zurich is the financial heart of Switzerland. Its private banks guard their clients well."),
			("Geneva", -275f, -328f, "Geneva sits on a great lake and hosts many international bodies. Spies from every side cross paths here.")
		}),
		("norway", new[] {
			("Oslo", -132f, 385f, "Oslo, the capital of Norway, lies at the end of a long fjord. Its harbour is watched day and night."),
			("Bergen", -300f, 410f, "Bergen is a rainy port on the west coast of Norway. Fishing boats here can carry a passenger with no questions.")
		}),
		("italy", new[] {
			("Rome", -77f, -551f, "Rome, the capital of Italy, is the eternal city of ruins and churches. Its crowds of tourists hide a watcher well."),
			("Milan", -180f, -366f, "Milan is the centre of Italian fashion and business. Rich clients meet in its elegant galleries."),
			("Naples", -23f, -606f, "Naples lies on a bay below Mount Vesuvius. Its busy streets belong to those who know them.")
		}),
		("denmark", new[] {
			("Copenhagen", -75f, 165f, "Copenhagen, the capital of Denmark, guards the entrance to the Baltic. Ships and secrets pass its harbour."),
			("Aarhus", -149f, 190f, "Aarhus is the second city of Denmark, a university town on the east coast. A quiet place to lie low.")
		}),
		("germany", new[] {
			("Berlin", -50f, 1f, "Berlin, the capital of Germany, was once divided by a wall. Old spy networks still linger in its streets."),
			("Hamburg", -155f, 55f, "Hamburg is a great port on the Elbe. Its docks and warehouses are ideal for a hidden meeting."),
			("Munich", -106f, -227f, "Munich is the capital of Bavaria, known for its beer halls. Loud crowds cover a quiet conversation.")
		}),
		("czechrepublic", new[] {
			("Prague", -17f, -126f, "Prague, the capital of the Czech Republic, is a city of spires and bridges. Its foggy nights suit covert work."),
			("Brno", 50f, -172f, "Brno is the main city of Moravia. Its trade fairs draw visitors from all over Europe.")
		}),
		("malta", new[] {
			("Valletta", -15f, -863f, "Valletta, the capital of Malta, is a fortress city in the middle of the Mediterranean. Every ship stops here.")
		}),
		("slovenia", new[] {
			("Ljubljana", -15f, -335f, "Ljubljana, the capital of Slovenia, is a small green city with a castle on a hill. A calm place for a handover.")
		}),
		("croatia", new[] {
			("Zagreb", 30f, -348f, "Zagreb, the capital of Croatia, has a lively upper and lower town. Its market is a good place to meet."),
			("Split", 45f, -467f, "Split is a port on the Adriatic built inside an old Roman palace. Ferries leave for the islands every hour.")
		}),
		("austria", new[] {
			("Vienna", 42f, -223f, "Vienna, the capital of Austria, has long been a crossroads of spies. Its grand cafes hear many secrets."),
			("Salzburg", -61f, -244f, "Salzburg is the city of Mozart below the Alps. Its music festivals attract wealthy and careful guests.")
		}),
		("slovakia", new[] {
			("Bratislava", 65f, -226f, "Bratislava, the capital of Slovakia, lies on the Danube close to two borders. A quick crossing is always possible."),
			("Kosice", 194f, -197f, "Kosice is the main city of eastern Slovakia. Few foreign eyes follow a visitor here.")
		}),
		("sweden", new[] {
			("Stockholm", 95f, 355f, "Stockholm, the capital of Sweden, is built on fourteen islands. Its waterways offer many ways out."),
			("Gothenburg", -94f, 271f, "Gothenburg is the largest port in Scandinavia. Cargo ships from here reach every ocean.")
		}),
		("bosnia", new[] {
			("Sarajevo", 106f, -449f, "Sarajevo, the capital of Bosnia, lies in a valley ringed by mountains. East and west meet in its old bazaar."),
			("BanjaLuka", 68f, -402f, "Banja Luka is the second city of Bosnia, on the River Vrbas. Its quiet streets see few strangers.")
		}),
		("hungary", new[] {
			("Budapest", 125f, -260f, "Budapest, the capital of Hungary, is split by the Danube into Buda and Pest. Its thermal baths are a classic meeting spot."),
			("Debrecen", 206f, -258f, "Debrecen is the largest city of eastern Hungary. A useful stop on the road to Romania.")
		}),
		("montenegro", new[] {
			("Podgorica", 132f, -523f, "Podgorica, the capital of Montenegro, is a small modern city. Contacts from the coast come here to talk.")
		}),
		("albania", new[] {
			("Tirana", 149f, -581f, "Tirana, the capital of Albania, is known for its brightly painted buildings. Old bunkers still dot the hills around it.")
		}),
		("serbia", new[] {
			("Belgrade", 169f, -401f, "Belgrade, the capital of Serbia, stands where the Sava meets the Danube. Its fortress has seen many wars."),
			("NoviSad", 150f, -376f, "Novi Sad is a city on the Danube in northern Serbia. Its riverside fortress hosts a large summer festival.")
		}),
		("poland", new[] {
			("Warsaw", 186f, -14f, "Warsaw, the capital of Poland, was rebuilt after the war. Its old town hides more than it shows."),
			("Krakow", 153f, -127f, "Krakow is the old royal city of Poland. Its vast market square is perfect for watching without being seen."),
			("Gdansk", 113f, 96f, "Gdansk is a great shipyard city on the Baltic. Its docks have always been full of secrets.")
		}),
		("macedonia", new[] {
			("Skopje", 199f, -546f, "Skopje, the capital of North Macedonia, is full of statues and an old bazaar. A crossroads of the Balkans.")
		}),
		("bulgaria", new[] {
			("Sofia", 258f, -510f, "Sofia, the capital of Bulgaria, lies at the foot of Mount Vitosha. Its old secret police archives still attract interest."),
			("Plovdiv", 302f, -539f, "Plovdiv is one of the oldest cities in Europe, with a Roman theatre at its heart. A calm place to regroup."),
			("Varna", 400f, -483f, "Varna is the main port of Bulgaria on the Black Sea. Its beaches draw crowds every summer.")
		}),
		("greece", new[] {
			("Athens", 271f, -755f, "Athens, the capital of Greece, lies below the Acropolis. Its port of Piraeus links it to every island."),
			("Thessaloniki", 246f, -617f, "Thessaloniki is the second city of Greece, a busy port in the north. Its waterfront is a good place to meet.")
		}),
		("latvia", new[] {
			("Riga", 282f, 231f, "Riga, the capital of Latvia, is famous for its art nouveau buildings. Its port faces the Baltic.")
		}),
		("estonia", new[] {
			("Tallinn", 302f, 361f, "Tallinn, the capital of Estonia, has a walled medieval old town. It is also a centre of cyber security."),
			("Tartu", 363f, 306f, "Tartu is the university city of Estonia. Scholars and students fill its quiet streets.")
		}),
		("finland", new[] {
			("Helsinki", 308f, 399f, "Helsinki, the capital of Finland, faces the sea and Russia beyond. Ferries leave daily for Tallinn and Stockholm."),
			("Tampere", 272f, 468f, "Tampere is an old industrial city between two lakes. Its saunas are a discreet place to talk.")
		}),
		("lithuania", new[] {
			("Vilnius", 319f, 114f, "Vilnius, the capital of Lithuania, has one of the largest baroque old towns in Europe. Its winding lanes suit a careful agent."),
			("Kaunas", 276f, 125f, "Kaunas is the second city of Lithuania, where two rivers meet. Its interwar buildings hide many offices.")
		}),
		("romania", new[] {
			("Bucharest", 344f, -420f, "Bucharest, the capital of Romania, has a huge palace built by a dictator. Its wide boulevards are watched closely."),
			("ClujNapoca", 266f, -298f, "Cluj Napoca is the main city of Transylvania. Its lively student life brings many new faces."),
			("Constanta", 423f, -433f, "Constanta is the largest port of Romania on the Black Sea. Ships from the east unload here.")
		}),
		("belarus", new[] {
			("Minsk", 390f, 73f, "Minsk, the capital of Belarus, is a city of broad Soviet avenues. Foreign visitors are followed everywhere."),
			("Gomel", 495f, -3f, "Gomel is the second city of Belarus, near the border with Ukraine and Russia. A quiet route runs through it.")
		}),
		("moldova", new[] {
			("Chisinau", 430f, -285f, "Chisinau, the capital of Moldova, is a green city of parks. Its huge wine cellars lie deep underground.")
		}),
		("ukraine", new[] {
			("Kyiv", 481f, -107f, "Kyiv, the capital of Ukraine, stands on the hills above the Dnieper. Its golden domes shine over the city."),
			("Lviv", 280f, -138f, "Lviv is the cultural capital of western Ukraine. Its coffee houses are full of quiet conversations."),
			("Odesa", 487f, -313f, "Odesa is the great port of Ukraine on the Black Sea. Its famous steps lead down to the harbour.")
		}),
		("turkey", new[] {
			("Ankara", 554f, -654f, "Ankara, the capital of Turkey, lies on the high Anatolian plateau. Government agencies fill its modern districts."),
			("Istanbul", 433f, -597f, "Istanbul straddles the Bosphorus between Europe and Asia. It has been a city of spies for centuries."),
			("Izmir", 376f, -732f, "Izmir is a big port on the Aegean coast of Turkey. Its old bazaar is a maze of alleys.")
		}),
		("cyprus", new[] {
			("Nicosia", 569f, -901f, "Nicosia, the capital of Cyprus, is the last divided capital in Europe. A green line runs through its heart.")
		}),
		("russia", new[] {
			("Moscow", 701f, 170f, "Moscow, the capital of Russia, is ruled from the Kremlin. Every foreigner here is under watch."),
			("StPetersburg", 475f, 387f, "St Petersburg is the old imperial capital of Russia on the Neva. Its canals and palaces hide many secrets.")
		})
	};
}
