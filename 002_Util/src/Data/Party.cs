/*
 * Holds a party as fixed slots of character serial numbers, where 0 marks an empty slot. The
 * indexer maps slots 0–4 onto the base class's char1SN–char5SN fields. It reads 0 and drops writes
 * for any index outside 0 to maxParty-1, and every add, insert, search and remove goes through it.
 * Push fills the first empty slot and refuses duplicates, while removal zeroes a slot without
 * shifting the others, so gaps can appear.
 */
using Data.Arena;

namespace Data
{
	public class Party : BaseParty
	{
		public Party(int maxParty)
		{
			this.maxParty = maxParty;
		}

		/// <summary>
		/// Arena parties get four slots, and only the first four fields are copied from the arena
		/// data.
		/// </summary>
		public Party(ArenaParty arenaParty)
		{
			maxParty = 4;
			char1SN = arenaParty.uhsn1;
			char2SN = arenaParty.uhsn2;
			char3SN = arenaParty.uhsn3;
			char4SN = arenaParty.uhsn4;
		}

		public void Clear(int maxParty)
		{
			base.Clear();
			this.maxParty = maxParty;
		}

		public bool Push(Character chData)
		{
			if (chData == null)
				return false;
			return Push(chData.uhsn);
		}

		public bool Push(int charSN)
		{
			if (isFull)
				return false;
			if (IndexOf(charSN) >= 0)
				return false;
			// count is the first empty index, so with slots [7,0,9,0] Push(5) writes slot 1,
			// giving [7,5,9,0].
			this[count] = charSN;
			return true;
		}

		public bool InsertAt(int index, int charSN)
		{
			if (isFull)
				return false;
			if (this[index] != 0)
				return false;
			if (IndexOf(charSN) >= 0)
				return false;
			this[index] = charSN;
			return true;
		}

		public bool Remove(Character character)
		{
			if (character == null)
				return false;
			return Remove(character.uhsn);
		}

		public bool Remove(int charSN)
		{
			int index = IndexOf(charSN);
			if (index < 0)
				return false;
			return RemoveAt(index) == charSN;
		}

		public int RemoveAt(int index)
		{
			int removed = this[index];
			this[index] = 0;
			return removed;
		}

		/// <summary>
		/// 앞에서부터 비어 있지 않은 연속 슬롯 수
		/// </summary>
		public int count
		{
			get
			{
				for (int i = 0; i < maxParty; i++)
				{
					if (this[i] == 0)
						return i;
				}
				return maxParty;
			}
		}

		public bool isFull
		{
			get
			{
				for (int i = 0; i < maxParty; i++)
				{
					if (this[i] == 0)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// 비어 있지 않은 슬롯의 총 수
		/// </summary>
		public int Count()
		{
			// Unlike count, gaps do not stop this total: [7,0,9,0] gives 2 here but count gives 1.
			int total = 0;
			for (int i = 0; i < maxParty; i++)
			{
				if (this[i] != 0)
					total++;
			}
			return total;
		}

		public int IndexOf(int charSN)
		{
			for (int i = 0; i < maxParty; i++)
			{
				if (this[i] == charSN)
					return i;
			}
			return -1;
		}

		public int this[int index]
		{
			get
			{
				if (index >= 0 && index < maxParty)
				{
					switch (index)
					{
					case 0: return char1SN;
					case 1: return char2SN;
					case 2: return char3SN;
					case 3: return char4SN;
					case 4: return char5SN;
					}
				}
				return 0;
			}
			set
			{
				if (index >= 0 && index < maxParty)
				{
					switch (index)
					{
					case 0: char1SN = value; break;
					case 1: char2SN = value; break;
					case 2: char3SN = value; break;
					case 3: char4SN = value; break;
					case 4: char5SN = value; break;
					}
				}
			}
		}
	}
}
