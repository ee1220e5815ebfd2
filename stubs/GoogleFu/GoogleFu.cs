// GoogleFu runtime interfaces: working replacement (the two interfaces the generated tables implement).
namespace GoogleFu {
	public interface IGoogleFuRow {
		string GetStringData(string colID);
	}

	public interface IGoogleFuDB {
		IGoogleFuRow GetGenRow(string in_RowString);
	}
}
