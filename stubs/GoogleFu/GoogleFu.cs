// GoogleFu runtime interfaces: the two interfaces the generated tables implement (declarations only).
namespace GoogleFu {
	public interface IGoogleFuRow {
		string GetStringData(string colID);
	}

	public interface IGoogleFuDB {
		IGoogleFuRow GetGenRow(string in_RowString);
	}
}
