// Part of the stand-in server (see Program.cs): its data files (places, cameras, incidents, stations, questions, read
// from data/*.txt) and the geometry its answers are computed with: distances, Google's polyline encoding and the
// camera pictures.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace ServiceStandIn
{
	public struct P
	{
		public double Lat, Lng;

		public P(double lat, double lng)
		{
			Lat = lat;
			Lng = lng;
		}

		public bool Valid
		{
			get { return Lat != 0 || Lng != 0; }
		}
	}

	class Place
	{
		public string Naam, Straat, Nr, Postcode, Plaats, Text;
		public P Pos;

		public string Address
		{
			get { return string.Join(", ", new[] { (Straat + " " + Nr).Trim(), (Postcode + " " + Plaats).Trim(), "Nederland" }.Where(s => s.Length > 0)); }
		}
	}

	class Camera
	{
		public int Id;
		public string Naam, Beschrijving, Locatie;
		public P Pos;
	}

	class Incident
	{
		public string Id, Weg, Type, Titel, Subtitel, Bericht;
		public int Minuten;
		public P Pos;
	}

	class Station
	{
		public string Naam;
		public P Pos;
		public string[][] Vertrekken;
	}

	class Question
	{
		public string Vraag;
		public string[] Opties;
	}

	static class Data
	{
		public static readonly List<Place> Places = Load("places.txt", (f, n) => new Place { Naam = f[0], Straat = f[1], Nr = f[2], Postcode = f[3], Plaats = f[4], Pos = Pos(f, 5),
			Text = string.Join(" ", f[0], f[1], f[2], f[3], f[3].Replace(" ", ""), f[4]).ToLowerInvariant() });
		public static readonly List<Camera> Cameras = Load("cameras.txt", (f, n) => new Camera { Id = n, Naam = f[0], Beschrijving = f[1], Locatie = f[2], Pos = Pos(f, 3) });
		public static readonly List<Incident> Incidents = Load("incidents.txt", (f, n) => new Incident { Id = "m" + n, Weg = f[0], Type = f[1], Minuten = int.Parse(f[2]),
			Titel = f[3], Subtitel = f[4], Bericht = f[5], Pos = Pos(f, 6) });
		public static readonly List<Station> Stations = Load("stations.txt", (f, n) => new Station { Naam = f[0], Pos = Pos(f, 1),
			Vertrekken = f[3].Split(',').Select(d => d.Split('/')).ToArray() });
		public static readonly List<Question> Questions = Load("questions.txt", (f, n) => new Question { Vraag = f[0], Opties = f[1].Split('|') });

		static P Pos(string[] f, int i)
		{
			return new P(double.Parse(f[i], CultureInfo.InvariantCulture), double.Parse(f[i + 1], CultureInfo.InvariantCulture));
		}

		static List<T> Load<T>(string name, Func<string[], int, T> make)
		{
			List<T> list = new List<T>();
			using (StreamReader reader = new StreamReader(typeof(Data).Assembly.GetManifestResourceStream(name)))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Trim().Length > 0 && !line.StartsWith("#"))
					{
						list.Add(make(line.Split(';'), list.Count + 1));
					}
				}
			}
			return list;
		}

		public static Place NearestPlace(P p)
		{
			return Places.OrderBy(x => Geo.Dist(x.Pos, p)).First();
		}
	}

	static class Geo
	{
		/// <summary>
		/// Straight-line distance in metres (haversine).
		/// </summary>
		public static double Dist(P a, P b)
		{
			double dLat = (b.Lat - a.Lat) * Math.PI / 180, dLng = (b.Lng - a.Lng) * Math.PI / 180;
			double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(a.Lat * Math.PI / 180) * Math.Cos(b.Lat * Math.PI / 180) * Math.Pow(Math.Sin(dLng / 2), 2);
			return 2 * 6371000 * Math.Asin(Math.Min(1, Math.Sqrt(h)));
		}

		/// <summary>
		/// Metres from p to the nearest point of the line through the given points (flat projection around p).
		/// </summary>
		public static double DistToLine(P p, List<P> line)
		{
			int after;
			return Dist(p, Nearest(p, line, out after));
		}

		/// <summary>
		/// The line from its point nearest to p to its end.
		/// </summary>
		public static List<P> Rest(P p, List<P> line)
		{
			int after;
			List<P> rest = new List<P> { Nearest(p, line, out after) };
			rest.AddRange(line.Skip(after));
			return rest;
		}

		/// <summary>
		/// The point of the line nearest to p (flat projection around p); after is the index of the line's first point
		/// beyond it.
		/// </summary>
		static P Nearest(P p, List<P> line, out int after)
		{
			double best = Dist(p, line[0]), k = Math.Cos(p.Lat * Math.PI / 180);
			P nearest = line[0];
			after = 1;
			for (int i = 1; i < line.Count; i++)
			{
				double ax = (line[i - 1].Lng - p.Lng) * k, ay = line[i - 1].Lat - p.Lat;
				double dx = (line[i].Lng - p.Lng) * k - ax, dy = line[i].Lat - p.Lat - ay, len = dx * dx + dy * dy;
				double t = len == 0 ? 0 : Math.Clamp(-(ax * dx + ay * dy) / len, 0, 1);
				double d = Math.Sqrt(Math.Pow(ax + t * dx, 2) + Math.Pow(ay + t * dy, 2)) * 111195;
				if (d < best)
				{
					best = d;
					nearest = new P(line[i - 1].Lat + t * (line[i].Lat - line[i - 1].Lat), line[i - 1].Lng + t * (line[i].Lng - line[i - 1].Lng));
					after = i;
				}
			}
			return nearest;
		}

		public static int Length(List<P> line)
		{
			double sum = 0;
			for (int i = 1; i < line.Count; i++)
			{
				sum += Dist(line[i - 1], line[i]);
			}
			return (int)Math.Round(sum);
		}

		/// <summary>
		/// Google's encoded polyline format (1e-5 degrees, zigzag deltas in 5-bit chunks plus 63).
		/// </summary>
		public static string Encode(List<P> line)
		{
			StringBuilder sb = new StringBuilder();
			long lastLat = 0, lastLng = 0;
			foreach (P p in line)
			{
				long lat = (long)Math.Round(p.Lat * 1e5), lng = (long)Math.Round(p.Lng * 1e5);
				foreach (long delta in new[] { lat - lastLat, lng - lastLng })
				{
					long v = delta < 0 ? ~(delta << 1) : delta << 1;
					for (; v >= 0x20; v >>= 5)
					{
						sb.Append((char)((0x20 | (v & 0x1f)) + 63));
					}
					sb.Append((char)(v + 63));
				}
				lastLat = lat;
				lastLng = lng;
			}
			return sb.ToString();
		}

		/// <summary>
		/// A 96x64 PNG: sky lit by the hour of the day, a road in perspective with the camera's own tint and moving lane
		/// marks.
		/// </summary>
		public static byte[] Png(Camera camera, DateTime time)
		{
			const int W = 96, H = 64;
			double light = 0.3 + 0.7 * Math.Max(0, Math.Sin(Math.PI * (time.Hour * 60 + time.Minute - 360) / 960.0));
			byte[] raw = new byte[H * (W * 3 + 1)];
			for (int y = 0; y < H; y++)
			{
				for (int x = 0; x < W; x++)
				{
					int half = (y - H / 3) * 3 / 4, dx = Math.Abs(x - W / 2), r, g, b;
					if (y < H / 3)
					{
						r = 90; g = 140; b = 230;
					}
					else if (dx < half)
					{
						bool mark = dx < 2 && (y + time.Second / 4 + camera.Id) % 6 < 3;
						r = g = b = mark ? 240 : 80 + camera.Id * 7 % 40;
					}
					else
					{
						r = 60; g = 120 + camera.Id * 13 % 60; b = 50;
					}
					int at = y * (W * 3 + 1) + 1 + x * 3;
					raw[at] = (byte)(r * light);
					raw[at + 1] = (byte)(g * light);
					raw[at + 2] = (byte)(b * light);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", new byte[] { 0, 0, 0, W, 0, 0, 0, H, 8, 2, 0, 0, 0 });
			MemoryStream zipped = new MemoryStream();
			using (ZLibStream z = new ZLibStream(zipped, CompressionLevel.Optimal, true))
			{
				z.Write(raw);
			}
			Chunk(png, "IDAT", zipped.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(MemoryStream png, string type, byte[] data)
		{
			byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			png.Write(BigEndian((uint)data.Length));
			png.Write(typed);
			png.Write(BigEndian(~crc));
		}

		static byte[] BigEndian(uint v)
		{
			return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		}
	}
}
